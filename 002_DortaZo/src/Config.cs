/*
 * Holds the app's settings in a ScriptableObject asset that the static Instance property loads
 * lazily from Resources under the name "Config", with AppMode as a static shortcut to its _AppMode
 * field. Init applies the startup switches: it adds the FPS display to the main camera, keeps the
 * screen awake and, when flagged, wipes PlayerPrefs. Update-screen texts live in a static map
 * built on first use, and GetText reads them with the key itself as the fallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable, CreateAssetMenu(menuName = "ScriptableObject/Config", order = 80)]
public class Config : ScriptableObject
{

    private static Config instance;
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static Config Instance
    {
        get
        {
            // Resources.Load returns null when no asset named "Config" exists under a Resources
            // folder; the field then stays null, so every later access retries the load.
            if (instance == null)
            {
                instance = Resources.Load<Config>("Config");
            }
            return instance;
        }
    }

    public AppMode _AppMode = AppMode.Debug;
    /// <summary>
    /// Gets the app mode.
    /// </summary>
    /// <value>The app mode.</value>
    public static AppMode AppMode
    {
        get
        {
            // Goes through Instance with no null check, so a missing Config asset surfaces here as
            // a NullReferenceException.
            return Instance._AppMode;
        }
    }
    [Tooltip("是否显示FPS")]
    public bool ShowFPS;
    [Tooltip("当前版本号")]
    public float ClientBundelVersion;
    [Tooltip("当前资源版本号")]
    public float ClientResVersion;
    [Tooltip("是否清除游戏数据")]
    public bool ClearPlayerPrefs;
    [Tooltip("是否录像")]
    public bool IfRecord;
    [Tooltip("是否有TalkingData")]
    public bool IfTalkingData;
    [Tooltip("是否使用SDK")]
    public bool IfUseSDK;
    [Tooltip("是否在本地写入Log文件")]
    public bool OutLogTxt;
    [Tooltip("屏幕显示Log")]
    public bool ScreenOutLog;
    [Tooltip("HTTP服务器地址")]
    public string HTTPServerURL;
    [Tooltip("版本获取地址")]
    public string VersionsHTTPURL;
    [Tooltip("背景音乐渐变过度时间")]
    public float BGMFadeOutTime = 0.5f;
    [Tooltip("后台切回游戏重启时间")]
    public float ResetGameTime = 10f;
    [Tooltip("HTTP消息延时显示UI时间")]
    public float HttpDelayShowUITime = 0.3f;
    [Tooltip("释放卡牌超时时间")]
    public float DropCardOvertime = 3f;
    [Tooltip("默认TalkingDataAppid")]
    public string TalkingDataAppid = string.Empty;
    [Tooltip("短连接心跳时间(秒)")]
    public float HTTP_Tick_Timer = 10f;

    /// <summary>
    /// Inits this instance.
    /// </summary>
    public void Init()
    {
        // Camera.main is looked up when Init runs, so the FPS display is attached only if a camera
        // tagged MainCamera already exists by then; otherwise it is skipped without notice.
        if (ShowFPS && Camera.main != null)
        {
            Camera.main.gameObject.AddComponent<ShowFPS>();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The wipe happens on every Init call while the flag is set, not just once.
        if (ClearPlayerPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
    }

    /// <summary>
    /// 跟新提示文字
    /// </summary>
    static Dictionary<string, string> _updateTextMap;
    static Dictionary<string, string> UpdateTextMap{
        get{
            // Built on first access and kept for the life of the process; every key below must
            // stay distinct, since Dictionary.Add throws on a duplicate.
            if( _updateTextMap == null){
                _updateTextMap = new Dictionary<string, string>();

                _updateTextMap.Add("VersionCheck","版本检查中");
                _updateTextMap.Add("Confirm","确定");
                _updateTextMap.Add("Cancel","取消");
                _updateTextMap.Add("UpdateCheck","检查更新中");
                // GetText returns this template unfilled; the caller supplies the {0} and {1}
                // values.
                _updateTextMap.Add("VersionTag","当前版本:{0}\n最新版本:{1}");//当前版本:1.0.0.1\n最新版本:1.0.0.1
                _updateTextMap.Add("PleaseCheckNetwork","网络连接不可用\n请确认您的网络");
                _updateTextMap.Add("Retry","重试");
                _updateTextMap.Add("QuitGame","退出游戏");
                _updateTextMap.Add("GetCompareFileError","获取对比文件失败");
                _updateTextMap.Add("GetVersionsFileError","版本文件获取失败");
                _updateTextMap.Add("VersionTooLow","客户端版本过低{0}，是否前往下载页面");
                _updateTextMap.Add("Goto","前往");
                _updateTextMap.Add("Update","更新");
                _updateTextMap.Add("ServerMaintaining","服务器正在维护中");
                _updateTextMap.Add("DecompressedingDesc","首次运行需解压资源\n请耐心等待一分钟，解压过程中不会消耗任何流量");
                _updateTextMap.Add("DecompressedingTag","解压文件({0}/{1})");
                _updateTextMap.Add("DownloadFileError","文件下载失败");
                _updateTextMap.Add("DownloadTag","下载中:{0}/{1}({2} kb/s)");
                _updateTextMap.Add("WifiTips","[ff0000]您当前不在WIFI环境[-]\n更新需要下载[00ff00]({0}MB)[-]左右的文件\n请确认是否下载？");
            }
            return _updateTextMap;
        }
    }

    /// <summary>
    /// Falls back to the key itself after a warning, so GetText("Retry") yields its mapped text
    /// while an unknown key such as "Foo" yields "Foo"; a null key makes TryGetValue throw.
    /// </summary>
    public static string GetText(string lID){
        string t;
        if( UpdateTextMap.TryGetValue(lID,out t) ){
            return t;
        }
        Debug.LogWarning("[Warning]Config::GetText(). text is not exist! textID = " + lID);
        return lID;
    }

}
