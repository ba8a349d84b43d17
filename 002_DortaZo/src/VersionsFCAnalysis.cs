/*
 * Parses the version file fetched from the server into a key/value map and exposes typed settings
 * read from it. SetVersionStr must run first; before that, every getter logs an error and reads as
 * empty. The string constants are the keys expected in the file. Properties such as MiniVersions,
 * ResVersions and GameServerState turn the stored text into numbers, so UpdateFSM can compare
 * client and resource versions and check the server state.
 */
using System.Collections.Generic;
using UnityEngine;

public class VersionsFCAnalysis : Singleton<VersionsFCAnalysis>
{
    #region Non-Public Variable
    private bool Inited = false;

    /// <summary>
    /// Key = server info prefix; Value = server info.
    /// </summary>
    private Dictionary<string, string> _versionInfoMap = new Dictionary<string, string>();
    #endregion

    #region Public Variable
    public static readonly string MINI_VERSIONS = "mini_versions";
    public static readonly string MAX_VERSIONS = "max_versions";
    public static readonly string RES_VERSIONS = "res_versions";
    public static readonly string RES_URL = "res_url";
    public static readonly string APP_DOWNLOAD_URL = "app_download_url";
    public static readonly string GAME_URL = "game_url";
    public static readonly string TalkingDataAppidStr = "talkingdataappid";
    public static readonly string GameServerStateStr = "game_server_state";
    public static readonly string NoticeTxtStr = "notice_txt";
    #endregion

    #region Public Method
    private VersionsFCAnalysis() { }

    public void SetVersionStr(string versionInfo)
    {
        string[] lines = versionInfo.Split('\n');
        foreach (string line in lines)
        {
            // A line like "res_versions|1.2" stores key res_versions with value 1.2. Lines without
            // '|' are skipped, fields after the second are ignored, and a repeated key keeps its
            // last value.
            string[] keyValue = line.Split('|');

            if (keyValue.Length < 2) continue;

            _versionInfoMap[keyValue[0]] = keyValue[1];
        }

        // Later calls merge into the same map without clearing it, and Inited stays true.
        Inited = true;
    }
    #endregion

    #region Non-Public Method
    private string GetValue(string key)
    {
        if (!Inited)
        {
            Debug.LogError("[Error]VersionsFCAnalysis::GetValue(string key). VersionsFCAnalysis is Not Init!");
            return string.Empty;
        }

        string value = string.Empty;
        // When the key is absent, TryGetValue sets value to null, so a missing key returns null
        // rather than the empty string.
        _versionInfoMap.TryGetValue(key, out value);

        return value;
    }
    #endregion

    #region Properties
    public float MiniVersions
    {
        get
        {
            float versionNumber = 0;
            versionNumber = GetValue(MINI_VERSIONS).AsFloat();

            return versionNumber;
        }
    }

    public float MaxVersions
    {
        get
        {
            float versionNumber = 0;
            versionNumber = GetValue(MAX_VERSIONS).AsFloat();

            return versionNumber;
        }
    }

    public float ResVersions
    {
        get
        {
            float versionNumber = 0;
            versionNumber = GetValue(RES_VERSIONS).AsFloat();

            return versionNumber;
        }
    }

    public string ResURL
    {
        get
        {
            // The platform folder is always appended, so a missing res_url yields just
            // AppConst.platformDirectory.
            string url = GetValue(RES_URL) + AppConst.platformDirectory;

            return url;
        }
    }

    public string AppDownloadUrl
    {
        get
        {
            return GetValue(APP_DOWNLOAD_URL);
        }
    }

    public string GameUrl
    {
        get
        {
            return GetValue(GAME_URL);
        }
    }

    public bool IsCheckLocalResInfo()
    {
        return false;
    }
    
    public string TalkingDataAppid
    {
        get
        {
            return GetValue(TalkingDataAppidStr);
        }
    }
    
    public int GameServerState
    {
        get
        {
            int serverState = 0;
            // A missing or non-numeric state parses to 0, the value UpdateFSM treats as the server
            // running normally.
            int.TryParse(GetValue(GameServerStateStr), out serverState);

            return serverState;
        }
    }

    public string NoticeTxt
    {
        get
        {
            string noticeTxt = GetValue(NoticeTxtStr);
            if (!string.IsNullOrEmpty(noticeTxt))
            {
                // Turns each literal backslash-n pair in the stored text into a real line break.
                noticeTxt = noticeTxt.Replace("\\n", "\n");
            }
            
            return noticeTxt;
        }
    }
    #endregion
}
