/*
 * Lazily creates one persistent root object the first time SingletonRoot is read.
 */
using UnityEngine;

/// <summary>
/// 根节点管理：单例对象都挂在SingletonRoot下，切换场景时保留
/// </summary>
public static class RootMgr
{
    private static Transform _singletonRoot;

    public static Transform SingletonRoot
    {
        get
        {
            // Unity's null check also catches a destroyed root, which is then rebuilt.
            if (_singletonRoot == null)
            {
                GameObject go = new GameObject("SingletonRoot");
                Object.DontDestroyOnLoad(go);
                _singletonRoot = go.transform;
            }
            return _singletonRoot;
        }
    }
}
