using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Diagnostics;
using System;

using FSM;

/// <summary>
/// 自动更新系统的状态机。
/// 功能：
/// 1、下载最新资源版本号；
/// 2、自动解包内置资源（for mobile platform）；
/// 3、释放线程，执行文件md5比对，生成需要下载的文件列表；
/// 4、根据下载列表思维下载文件写入本地磁盘。
/// </summary>
public class UpdateFSM : SingletonMonoBehaviour<UpdateFSM>
{
    #region Non-Public Field
    private static readonly object _lockObject = new object();

    private static readonly string _comparisonFileName = "files.txt";
    private static readonly string _extractResourceOver = "extractResourceOver.txt";


    private IUpdabePanel m_updatePanel = null;

    private FSM<UpdateResState> _updateFSM = null;
    private UpdateStateInput _updateStateInput;

    private string LocalResVerName = "ResVersions";

    //需要更新的文件列表
    private List<string> _needUpdateFileList = null;
    private long _updateFileSize = 0;

    //下载相关
    private Stopwatch _stopwatch = new Stopwatch();          //下载速度计时器
    private float _progress = 0f;                            //总更新进度

    private string _downloadSpeed = null;                    //下载速度
    private List<string> _downloadFiles = new List<string>();//完成文件列表
    private string _currentDownloadFileUrl = string.Empty;   //当前下载文件URL
    private string _currentDownloadFileName = string.Empty;  //当前下载文件
    private int _needDownloadFileCount = 0;                  //包括断线续传的文件总数

    public float LocalResVer {
        get {
#if UNITY_IPHONE
            return UnityEngine.PlayerPrefs.GetFloat(AppConst.AppPrefix + LocalResVerName, SingleGoos.Instance.ClientResVersion);
#else
            return UnityEngine.PlayerPrefs.GetFloat(AppConst.AppPrefix + LocalResVerName, Config.Instance.ClientResVersion);
#endif
        }
        set {
            UnityEngine.PlayerPrefs.SetFloat(AppConst.AppPrefix + LocalResVerName,  value);
        }
    }
    #endregion

    #region Public Method
    public UpdateFSM()
    {
        _updateFSM = new FSM<UpdateResState>();
    }

    /// <summary>
    /// 初始化：需要调用一次，以完成状态机构造。
    /// </summary>
    public void Initialize()
    {
        UnityEngine.Debug.Log("UpdateFSM Initialize()");

        this.m_updatePanel = AssetBundleUpdateBoard.Instance;

        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
        UnityEngine.Application.targetFrameRate = AppConst.GameFrameRate;

        Create_DownloadVersionsFCFileState();
        Create_ExtractResourceState();
        Create_DownloadFCFileState();
        Create_CheckNeedUpdateFilesState();
        Create_WaitConfirmUpdateState();
        Create_UpdatingState();

        _updateFSM.Start(UpdateResState.DownloadVersionsFCFile);
    }
    #endregion

    #region MonoBehaviour
    void Update()
    {
        _updateFSM.Update();
    }
    #endregion

    #region Non-Public Method
    private void ResetFSMInputInfo()
    {
        _updateStateInput = UpdateStateInput.None;
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
            !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    private void QuitGame()
    {
        UnityEngine.Application.Quit();
        UnityEngine.Debug.Log(">>Exit Game");
    }

    /// <summary>
    /// Update Panel API.
    /// </summary>
    /// 
    /// <param name="eventType"> The event type. </param>
    /// <param name="args">      Optional parameters. </param>
    private void RefreshView(RefreshUpdatePanelEventName eventType, params object[] args)
    {
        if (null != m_updatePanel)
        {
            m_updatePanel.RefreshUI(eventType, args);
        }
    }

    /// <summary>
    /// Update Panel API.
    /// </summary>
    /// 
    /// <param name="contentStr">  The message box content string. </param>
    /// <param name="confirmEvent"> The ok event. </param>
    /// <param name="cancelEvent">  The cancel event. </param>
    private void ShowMessageBox(string contentStr,
        Action confirmEvent, Action cancelEvent)
    {
        ShowMessageBox(contentStr, Config.GetText("Confirm"), Config.GetText("Cancel"), confirmEvent, cancelEvent);
    }

    /// <summary>
    /// Update Panel API.
    /// </summary>
    /// 
    /// <param name="contentStr">   The message box content string. </param>
    /// <param name="confirmBtnName"> The ok button name string. </param>
    /// <param name="cancelBtnName">  The cancel button name string. </param>
    /// <param name="confirmEvent">   The ok event. </param>
    /// <param name="cancelEvent">    The cancel event. </param>
    private void ShowMessageBox(string contentStr, string confirmBtnName, string cancelBtnName, 
        Action confirmEvent, Action cancelEvent)
    {
        if (null != m_updatePanel)
        {
            m_updatePanel.ShowMessageBox(contentStr, confirmBtnName, cancelBtnName, confirmEvent, cancelEvent);
        }
    }

    /// <summary>
    /// Update Panel API.
    /// </summary>
    private void CloseView()
    {
        if (null != m_updatePanel)
        {
            m_updatePanel.Close();
        }
    }
    #endregion

    #region Check Update Files
    private volatile bool _checkNeedUpdateFilesFailed = false;

    void Create_CheckNeedUpdateFilesState()
    {
        FSMState<UpdateResState> state = _updateFSM.CreateState(UpdateResState.CheckNeedUpdateFiles,
            new ActionHandler(delegate ()
            {
                // The check runs on a worker thread; its failure is shown here, on the main thread.
                if (_checkNeedUpdateFilesFailed)
                {
                    _checkNeedUpdateFilesFailed = false;
                    ShowMessageBox(Config.GetText("GetCompareFileError"), Config.GetText("Retry"), Config.GetText("QuitGame"),
                        DownloadFCFile, QuitGame);
                }
            }),
            new ActionHandler(delegate ()
            {
                System.Threading.Thread threadCheckFile =
                    new System.Threading.Thread(new System.Threading.ThreadStart(CheckNeedUpdateFiles));
                threadCheckFile.Start();
            }), new ActionHandler(ResetFSMInputInfo));

        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.CheckNeedUpdateFile_Finish; }),
            UpdateResState.WaitConfirmUpdate);
        // Retry fetches the compare file again, then checks it again.
        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.DownloadFCFile_Finish; }),
            UpdateResState.CheckNeedUpdateFiles);
    }
    
    private void CheckNeedUpdateFiles()
    {
        try
        {
            lock (_lockObject)
            {
                string dataPath = Util.DataPath;
                string[] filesInfo = File.ReadAllLines(dataPath + _comparisonFileName);
                _needUpdateFileList = new List<string>();

                _updateFileSize = 0;
                for (int i = 0, iMax = filesInfo.Length; i < iMax; ++i)
                {
                    if (string.IsNullOrEmpty(filesInfo[i]))
                        continue;

                    string[] fileInfo = filesInfo[i].Split('|');
                    string fileKey = fileInfo[0];
                    string path = (dataPath + fileKey).Trim();
                    if (!IsInsideFolder(dataPath, path))
                    {
                        UnityEngine.Debug.LogError("Skip file outside data path--->" + fileKey);
                        continue;
                    }
                    string dir = Path.GetDirectoryName(path);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    UnityEngine.Debug.Log("Check file--->" + path);
                    bool updateFileBoolean = true;
                    if (File.Exists(path))
                    {
                        string strInfo = fileInfo[1].Trim(); // 资源库中文件MD5
                        string md5Info = Util.md5file(path); // 本地文件MD5

                        updateFileBoolean = !(strInfo.Equals(md5Info));
                    }

                    if (updateFileBoolean)
                    {
                        if (File.Exists(path))
                            File.Delete(path);
                        _needUpdateFileList.Add(fileKey);
                        long fileCount;
                        long.TryParse(fileInfo[2], out fileCount);
                        _updateFileSize += fileCount;
                    }
                }
                _updateStateInput = UpdateStateInput.CheckNeedUpdateFile_Finish;
                UnityEngine.Debug.Log(">>Check files over");
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("[Error]UpdateMgr::CheckCheckNeedUpdateFiles" + e.StackTrace);
            _checkNeedUpdateFilesFailed = true;
        }
    }
    #endregion

    #region DownloadFC Files
    void Create_DownloadFCFileState()
    {
        FSMState<UpdateResState> state = _updateFSM.CreateState(UpdateResState.DownloadFCFile, null,
            new ActionHandler(DownloadFCFile), new ActionHandler(ResetFSMInputInfo));

        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.DownloadFCFile_Finish; }),
            UpdateResState.CheckNeedUpdateFiles);
    }

    private void DownloadFCFile()
    {
        StopAllCoroutines();

        if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
        {
            string message = Config.GetText("PleaseCheckNetwork");
            UnityEngine.Debug.Log(message);
            ShowMessageBox(message, Config.GetText("Retry"), Config.GetText("QuitGame"), DownloadFCFile, QuitGame);
        }
        else
        {
            StartCoroutine(OnDownloadFCFile());
        }
    }

    IEnumerator OnDownloadFCFile()
    {
        RefreshView(RefreshUpdatePanelEventName.CheckUpdating);

        string dataPath = Util.DataPath;  //数据目录
        string url = VersionsFCAnalysis.Instance.ResURL;

        string listUrl = url + _comparisonFileName;
        UnityEngine.Debug.Log("Update files.txt>>" + listUrl);
        UnityEngine.WWW www = new UnityEngine.WWW(listUrl); yield return www;
        if (www.error != null)
        {
            ShowMessageBox(Config.GetText("GetCompareFileError"), Config.GetText("Retry"), Config.GetText("QuitGame"),
                DownloadFCFile, QuitGame);
            yield break;
        }
        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }
        File.WriteAllBytes(dataPath + _comparisonFileName, www.bytes);
        yield return new UnityEngine.WaitForSeconds(0.1f);

        UnityEngine.Debug.Log(">>Compare file update over");
        _updateStateInput = UpdateStateInput.DownloadFCFile_Finish;
    }
    #endregion

    #region DownloadVersionsFC Files
    void Create_DownloadVersionsFCFileState()
    {
        FSMState<UpdateResState> state = _updateFSM.CreateState(UpdateResState.DownloadVersionsFCFile, null,
            new ActionHandler(DownloadVersionsFCFile), new ActionHandler(ResetFSMInputInfo));
        
        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.DownloadVersionsFCFile_Finish; }),
            UpdateResState.ExtractResource);
    }

    private void DownloadVersionsFCFile()
    {
        StopAllCoroutines();

        if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
        {
            string message = Config.GetText("PleaseCheckNetwork");
            UnityEngine.Debug.Log(message);
            ShowMessageBox(message, Config.GetText("Retry"), Config.GetText("QuitGame"), DownloadVersionsFCFile, QuitGame);
        }
        else
        {
            StartCoroutine(OnDownloadVersionsFCFile());
        }
    }

    IEnumerator OnDownloadVersionsFCFile()
    {
        RefreshView(RefreshUpdatePanelEventName.CheckUpdating);

        string url;
#if UNITY_IPHONE
        url = SingleGoos.Instance.VersionsHTTPURL;
#else
        url = Config.Instance.VersionsHTTPURL;
#endif
        string listUrl = url + "VersionsFCAnalysis.txt";
        UnityEngine.Debug.Log("Update check file>>" + listUrl);

        UnityEngine.WWW www = new UnityEngine.WWW(listUrl); 
        yield return www;

        if (www.error != null)
        {
            ShowMessageBox(Config.GetText("GetVersionsFileError"), Config.GetText("Retry"), Config.GetText("QuitGame"),
                DownloadVersionsFCFile, QuitGame);
            yield break;
        }

        VersionsFCAnalysis.Instance.SetVersionStr(www.text);
        if (VersionsFCAnalysis.Instance.GameServerState == 0)
        {
            if (Config.Instance.ClientBundelVersion > VersionsFCAnalysis.Instance.MaxVersions ||
                Config.Instance.ClientBundelVersion < VersionsFCAnalysis.Instance.MiniVersions)
            {
                string message = string.Format(Config.GetText("VersionTooLow"), Config.Instance.ClientBundelVersion);
                UnityEngine.Debug.Log(message);
                ShowMessageBox(message, Config.GetText("Retry"), Config.GetText("QuitGame"),
                    () =>
                    {
                        UnityEngine.Application.OpenURL(VersionsFCAnalysis.Instance.AppDownloadUrl);
                    },
                    QuitGame);
            }
            else
            {
                if (!string.IsNullOrEmpty(VersionsFCAnalysis.Instance.TalkingDataAppid))
                {
                    Config.Instance.TalkingDataAppid = VersionsFCAnalysis.Instance.TalkingDataAppid;
                }

                NoticeManager.Instance.NoticeTxt = VersionsFCAnalysis.Instance.NoticeTxt;

                UnityEngine.Debug.Log("Version file update over>> Normal update");
#if UNITY_IPHONE && !UNITY_EDITOR
                Global.UrlSchemes = VersionsFCAnalysis.Instance.GameUrl;
#endif
                _updateStateInput = UpdateStateInput.DownloadVersionsFCFile_Finish;
            }
        }
        else
        {
            ShowMessageBox(Config.GetText("ServerMaintaining"), DownloadVersionsFCFile, QuitGame);
        }
    }
    #endregion

    #region Extract Resource
    void Create_ExtractResourceState()
    {
        FSMState<UpdateResState> state = _updateFSM.CreateState(UpdateResState.ExtractResource, null,
            new ActionHandler(CheckExtractResource), new ActionHandler(ResetFSMInputInfo));

        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.ExtractResource_Finish; }),
            UpdateResState.DownloadFCFile);
    }

    private bool ExtractFileOver()
    {
        if (!Directory.Exists(Util.DataPath))
            return false;

        if (!File.Exists(Util.DataPath + _extractResourceOver))
            return false;

        string[] existVer = File.ReadAllLines(Util.DataPath + _extractResourceOver);

        if (existVer == null || existVer.Length <= 0)
            return false;

        float VersionCode;
        float.TryParse(existVer[0], out VersionCode);

        if (Config.Instance.ClientResVersion > VersionCode)
            return false;

        return true;
    }

    private void ExtractResource_Finish()
    {
        UnityEngine.Debug.Log("解包完成");
        if (LocalResVer >= VersionsFCAnalysis.Instance.ResVersions ||
            string.IsNullOrEmpty(VersionsFCAnalysis.Instance.ResURL))
        {
            UnityEngine.Debug.Log("无需更新");
            Update_Finish();
        }
        else
        {
            UnityEngine.Debug.Log("需要更新资源");
            _updateStateInput = UpdateStateInput.ExtractResource_Finish;
        }
    }

    private void CheckExtractResource()
    {
        if(Config.AppMode == AppMode.DebugUpdate || Config.AppMode == AppMode.Debug)
        {
            Update_Finish();
            return;
        }

        if (ExtractFileOver())
        {
            ExtractResource_Finish();
        }
        else
        {
            StartCoroutine(OnExtractResource());
        }
    }

    IEnumerator OnExtractResource()
    {
        string resPath = Util.AppContentPath;   //游戏包资源目录
        string dataPath = Util.DataPath;  //数据目录

        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }

        Directory.CreateDirectory(dataPath);

        yield return new UnityEngine.WaitForEndOfFrame();

        string infile = resPath + _comparisonFileName;

        string outfile = dataPath + _comparisonFileName;
        if (File.Exists(outfile))
        {
            File.Delete(outfile);
        }

        string message = "UnZip File:>" + outfile;
        UnityEngine.Debug.Log(message);

        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            UnityEngine.WWW www = new UnityEngine.WWW(infile); yield return www;
            if (www.isDone)
            {
                File.WriteAllBytes(outfile, www.bytes);
            }
            yield return 0;
        }
        else
        {
            File.Copy(infile, outfile, true);
        }

        RefreshView(RefreshUpdatePanelEventName.Tips, Config.GetText("DecompressedingDesc"));
        yield return new UnityEngine.WaitForEndOfFrame();

        string[] files = File.ReadAllLines(outfile);
        int i = 0;
        int iMax = files.Length;

        while (i < iMax)
        {
            RefreshView(RefreshUpdatePanelEventName.ExtractResourceProgress,
                string.Format(Config.GetText("DecompressedingTag"), i, iMax), (float)i / iMax);
            string[] fs = files[i].Split('|');
            infile = resPath + fs[0];
            outfile = dataPath + fs[0];

            if (!IsInsideFolder(dataPath, outfile))
            {
                UnityEngine.Debug.LogError("Skip file outside data path:>" + fs[0]);
                i++;
                continue;
            }

            message = "UnZip File:>" + outfile;
            UnityEngine.Debug.Log(message);

            string dir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                UnityEngine.WWW www = new UnityEngine.WWW(infile); yield return www;
                if (www.isDone)
                {
                    File.WriteAllBytes(outfile, www.bytes);
                }
                yield return 0;
            }
            else
            {
                if (File.Exists(outfile))
                {
                    File.Delete(outfile);
                }
                File.Copy(infile, outfile, true);
                yield return 0;
            }

            i++;
        }

#if UNITY_IPHONE
        File.WriteAllText(dataPath + _extractResourceOver, SingleGoos.Instance.ClientResVersion.ToString());
#else
        File.WriteAllText(dataPath + _extractResourceOver, Config.Instance.ClientResVersion.ToString());
#endif

        yield return new UnityEngine.WaitForSeconds(0.1f);
        ExtractResource_Finish();
    }
    #endregion

    #region Updating
    void Create_UpdatingState()
    {
        _updateFSM.CreateState(UpdateResState.Updating,
            new ActionHandler(() => RefreshView(RefreshUpdatePanelEventName.UpdatingProgress, _downloadSpeed, _progress, LocalResVer, VersionsFCAnalysis.Instance.ResVersions)),
            new ActionHandler(() =>
            {
                if (null != _needUpdateFileList && _needUpdateFileList.Count > 0)
                {
                    //重新变更成下载
                    _progress = 0;
                    _downloadSpeed = string.Empty;

                    _currentDownloadFileUrl = string.Empty;
                    _currentDownloadFileName = string.Empty;
                    _needDownloadFileCount = 0;
                    _downloadFiles.Clear();

                    StartCoroutine(StartUpdateFiles(new List<string>(_needUpdateFileList)));
                }
                else
                {
                    UnityEngine.Debug.Log(">>Not Required update");
                    Update_Finish();
                }
            }), new ActionHandler(ResetFSMInputInfo));
    }
    
    private void Update_Finish()
    {
        StartCoroutine(OnUpdate_Finish());
    }

    IEnumerator OnUpdate_Finish()
    {
        _progress = 1f;
        UnityEngine.Debug.Log(">>Update over");
        _updateStateInput = UpdateStateInput.Update_Finish;
        if (Config.AppMode == AppMode.Release && LocalResVer < VersionsFCAnalysis.Instance.ResVersions)
        {
            LocalResVer = VersionsFCAnalysis.Instance.ResVersions;
        }

        ResourceManager rMgr = ResourceManager.Instance;
        List<string> assetNamesList = new List<string>();
        assetNamesList.Add("boards/loginboard");
        assetNamesList.Add("config/gamelogprefab");
        assetNamesList.Add("boards/loadingboard");
        yield return StartCoroutine(rMgr.PrestrainAssetBundle(assetNamesList, null));

        Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(), GameInputType.ChachResources_Finish);

        yield return new UnityEngine.WaitForSeconds(.2f);

        DelInstance();
    }

    IEnumerator StartUpdateFiles(List<string> needUpdateFileList)
    {
        _needDownloadFileCount = _needUpdateFileList.Count;

        string dataPath = Util.DataPath;  //数据目录
        string url = VersionsFCAnalysis.Instance.ResURL;

        for (int i = 0, iMax = needUpdateFileList.Count; i < iMax; ++i) 
        {
            string fileName = needUpdateFileList[i];
            if (string.IsNullOrEmpty(fileName)) continue;

            string localfile = (dataPath + fileName).Trim();
            string fileUrl = url + fileName;
            UnityEngine.Debug.Log("Download file>>>" + fileUrl);

            OnDownloadFile(fileUrl, localfile);

            while (!_downloadFiles.Contains(localfile))
            {
                yield return new UnityEngine.WaitForEndOfFrame();
            }
        }

        yield return 0;
        Update_Finish();
    }
  
    private void OnDownloadFile(string fileUrl, string localfile)
    {
       using (WebClient webClient = new WebClient())
        {
            _currentDownloadFileUrl = fileUrl;
            _currentDownloadFileName = localfile;
            _stopwatch.Start();

            webClient.DownloadProgressChanged += ProgressChanged;
            webClient.DownloadFileCompleted += DownloadFileCompleted;
            webClient.DownloadFileAsync(new Uri(fileUrl), localfile);
        }
    }

    private void RetryDownloadCurrentFile()
    {
        OnDownloadFile(_currentDownloadFileUrl, _currentDownloadFileName);
    }

    private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        if (null != e.Error)
        {
            UnityEngine.Debug.Log("Download file error.\nURL:>>" + _currentDownloadFileUrl + "\nFile Name:>>" + _currentDownloadFileName);
            ShowMessageBox(Config.GetText("DownloadFileError"), Config.GetText("Retry"), Config.GetText("QuitGame"),
                () => {
                    RetryDownloadCurrentFile();
                }, QuitGame);
        }
        else
        {
            _stopwatch.Reset();
            _downloadFiles.Add(_currentDownloadFileName);
            UnityEngine.Debug.Log("Download file over>>" + _currentDownloadFileName);
        }
    }

    private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        _downloadSpeed = string.Format(Config.GetText("DownloadTag"), _downloadFiles.Count, _needDownloadFileCount,
                (e.BytesReceived / 1024d / _stopwatch.Elapsed.TotalSeconds).ToString("0.00"));

        _progress = ((float)_downloadFiles.Count) / _needDownloadFileCount
            + (1f / _needDownloadFileCount) * e.ProgressPercentage * 0.01f;

        UnityEngine.Debug.Log("Speed:" + _downloadSpeed + "\nProgress:" + _progress);
    }
    #endregion

    #region WaitConfirmUpdate
    void Create_WaitConfirmUpdateState()
    {
        FSMState<UpdateResState> state = _updateFSM.CreateState(UpdateResState.WaitConfirmUpdate, null,
            new ActionHandler(WaitConfirmUpdate), new ActionHandler(ResetFSMInputInfo));

        state.AddTransition(
            new ConditionHandler(delegate () { return _updateStateInput == UpdateStateInput.WaitConfirmUpdate_Finish; }),
            UpdateResState.Updating);
    }

    private void WaitConfirmUpdate()
    {
        UnityEngine.Debug.Log("等待确认更新");
        if (_needUpdateFileList.Count > 0)
        {
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                string message = Config.GetText("PleaseCheckNetwork");
                UnityEngine.Debug.Log(message);
                ShowMessageBox(message, Config.GetText("Retry"), Config.GetText("QuitGame"), WaitConfirmUpdate, QuitGame);
            }
            else if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                float totalMb = _updateFileSize / 1048576f;
                string message = string.Format(Config.GetText("WifiTips"), totalMb.ToString("n1"));
                UnityEngine.Debug.Log(message);
                ShowMessageBox(message, Config.GetText("Update"), Config.GetText("QuitGame"), WaitConfirmUpdate_Finish, QuitGame);
            }
            else if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                UnityEngine.Debug.Log("当前wifi环境");
                WaitConfirmUpdate_Finish();
            }
        }
        else
        {
            UnityEngine.Debug.Log("直接更新");
            WaitConfirmUpdate_Finish();
        }
    }

    private void WaitConfirmUpdate_Finish()
    {
        _updateStateInput = UpdateStateInput.WaitConfirmUpdate_Finish;
    }
    #endregion
}
