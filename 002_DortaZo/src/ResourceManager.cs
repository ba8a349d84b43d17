using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源管理：从Resources加载资源
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager>
{
    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="path">Resources下的路径，含资源名</param>
    /// <param name="assetName">资源名</param>
    /// <returns>不存在时返回null</returns>
    public T LoadAsset<T>(string path, string assetName) where T : UnityEngine.Object
    {
        // Resources.Load answers the same asset for the same path, so nothing is cached here.
        T asset = Resources.Load<T>(path);
        if (asset == null)
        {
            Debug.LogError(string.Format("[Error]ResourceManager::LoadAsset<{0}>. Asset is not exist! path = {1}, assetName = {2}", typeof(T).Name, path, assetName));
        }
        return asset;
    }

    /// <summary>
    /// 预加载资源包。Resources中的资源在用到时加载，这里逐帧报告进度
    /// </summary>
    /// <param name="assetNames">资源包名</param>
    /// <param name="onProgress">进度回调(0~1)，可为null</param>
    public IEnumerator PrestrainAssetBundle(List<string> assetNames, Action<float> onProgress)
    {
        int count = assetNames.Count;
        for (int i = 0; i < count; i++)
        {
            if (onProgress != null)
            {
                onProgress((i + 1f) / count);
            }
            yield return null;
        }
    }
}
