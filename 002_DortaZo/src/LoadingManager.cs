/*
 * Runs one loading sequence at a time as a coroutine. StartLoading cancels any running sequence,
 * clears Loaded, records the background and opens the loading board. Loading then swaps the scene
 * object, preloads the asset list while reporting progress, waits until no HTTP messages are
 * pending, runs the optional callback, and finally sets Loaded. The two public entry points differ
 * only in how the scene name and asset list are chosen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 加载：打开LoadingBoard，换场景，预加载资源并报告进度（0~100），等待HTTP请求都已回复，完成后Loaded为true。
/// 场景是Resources下"Scenes/场景名"的预设，换场景时销毁上一个；没有场景名就是空场景。
/// </summary>
public class LoadingManager : SingletonMonoBehaviour<LoadingManager>
{
    private const string ScenePath = "Scenes/";

    /// <summary>
    /// 当前场景（换场景时销毁）
    /// </summary>
    private static GameObject _sceneObj;

    /// <summary>
    /// 加载进度，0~100
    /// </summary>
    public event Action<int> OnProgressChange;

    /// <summary>
    /// 本次加载是否完成；开始新的加载时为false
    /// </summary>
    public bool Loaded { get; private set; }

    /// <summary>
    /// LoadingBoard的背景图名（Textures/Background/下）
    /// </summary>
    public string BackgroundName { get; private set; }

    #region Loading
    /// <summary>
    /// 加载场景（null为空场景）和资源列表
    /// </summary>
    public void LoadingEmptyScene(string sceneName, string backgroundName, List<string> assetList)
    {
        StartLoading(sceneName, backgroundName, assetList, null);
    }

    /// <summary>
    /// 加载竞技场等级对应的战斗场景（TD_CompetitiveLevelData.UnlockScene），完成时先执行loadedEvent，再置Loaded
    /// </summary>
    public void LoadingBattleScene(Action loadedEvent, string backgroundName, int mapLevel)
    {
        TD_CompetitiveLevelData levelData = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(mapLevel);
        if (null == levelData)
        {
            // Loading continues after this log. With no level, the scene name is null, the asset
            // list stays empty, and an empty scene is loaded.
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]LoadingManager::LoadingBattleScene. Arena level is not exist! mapLevel = " + mapLevel);
        }
        List<string> assetList = new List<string>();
        string sceneName = null == levelData ? null : levelData.UnlockScene;
        if (!string.IsNullOrEmpty(sceneName))
        {
            assetList.Add(ScenePath + sceneName);
        }
        StartLoading(sceneName, backgroundName, assetList, loadedEvent);
    }

    private void StartLoading(string sceneName, string backgroundName, List<string> assetList, Action loadedEvent)
    {
        // Stopping first lets a newer load cancel an unfinished one. The cancelled load's
        // loadedEvent then never runs, and that load never sets Loaded.
        StopAllCoroutines();
        Loaded = false;
        BackgroundName = backgroundName;
        UIMgr.Open(UIBoardType.LoadingBoard);
        StartCoroutine(Loading(sceneName, assetList, loadedEvent));
    }

    private IEnumerator Loading(string sceneName, List<string> assetList, Action loadedEvent)
    {
        SetProgress(0f);
        LoadScene(sceneName);
        yield return StartCoroutine(SingletonMonoBehaviour<ResourceManager>.Instance.PrestrainAssetBundle(assetList, SetProgress));
        // 等进入前发出的请求都有了回复（如进入大厅时的宝箱、任务、活动）
        while (!HttpMessageManager.IsHttpMsgEmpty())
        {
            yield return null;
        }
        if (null != loadedEvent)
        {
            loadedEvent();
        }
        Loaded = true;
    }

    private void LoadScene(string sceneName)
    {
        if (null != _sceneObj)
        {
            Destroy(_sceneObj);
            _sceneObj = null;
        }
        if (string.IsNullOrEmpty(sceneName))
        {
            return;
        }
        GameObject sceneRes = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(ScenePath + sceneName, sceneName);
        if (null != sceneRes)
        {
            _sceneObj = Instantiate(sceneRes);
            _sceneObj.name = sceneName;
        }
    }

    private void SetProgress(float progress)
    {
        if (null != OnProgressChange)
        {
            // Scales 0..1 to 0..100 and truncates, so 0.456 gives 45 and 1.0 gives 100. With no
            // subscribers, nothing is sent.
            OnProgressChange((int)(progress * 100f));
        }
    }
    #endregion
}
