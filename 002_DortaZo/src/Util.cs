/*
 * Static helpers for the asset pipeline and debugging: DataPath and AppContentPath pick the asset
 * folders for the current mode and platform, md5 and the file variants produce lowercase hex MD5
 * digests, ClearMemory forces a garbage collection and unloads unused assets, and DrowLabel draws
 * IMGUI text through one shared style.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System;
using System.Text;
using UnityEngine.Networking;

public static class Util {
    public static string DataPath {
        get {
            string game = AppConst.AppName.ToLower();
            // Debug and DebugUpdate read assets straight from the project's asset directory; other
            // modes use a per-game folder named by the lowercased app name.
            if (Config.AppMode == AppMode.DebugUpdate || Config.AppMode == AppMode.Debug) {
                return Application.dataPath + "/"+AppConst.AssetDir+"/";
            } else if (Application.isMobilePlatform) {
                return Application.persistentDataPath + "/" + game + "/";
            } else if (Application.platform == RuntimePlatform.OSXEditor) {
                // Takes the parent of the data folder: a dataPath of "/Proj/Assets" gives "/Proj/"
                // plus the game name and a slash.
                int i = Application.dataPath.LastIndexOf('/');
                return Application.dataPath.Substring(0, i + 1) + game + "/";
            }
            // Any remaining platform falls back to a fixed folder on drive C.
            return "c:/" + game + "/";
        }
    }
    public static string AppContentPath {
        get {
            string path = string.Empty;
            switch (Application.platform) {
                case RuntimePlatform.Android:
                    path = Application.streamingAssetsPath + "/";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    path = Application.dataPath + "/Raw/";
                    break;
                default:
                    path = Application.dataPath + "/"+AppConst.AssetDir+"/";
                    break;
            }
            // Writes three log lines on every read of this property.
            Debug.Log("Get AppContentPath => " + path);
            Debug.Log("Application.persistentDataPath => " + Application.persistentDataPath);
            Debug.Log("Application.streamingAssetsPath => " + Application.streamingAssetsPath);
            return path;
        }
    }
    /// <summary>
    /// 计算字符串的MD5值
    /// </summary>
    public static string md5(string source) {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] data = System.Text.Encoding.UTF8.GetBytes(source);
        byte[] md5Data = md5.ComputeHash(data, 0, data.Length);
        md5.Clear();

        string destString = string.Empty;
        for (int i = 0; i < md5Data.Length; i++) {
            // Each hash byte becomes two lowercase hex digits, 10 giving "0a", so the 16 bytes
            // already make 32 characters and the PadLeft below leaves them unchanged.
            destString += System.Convert.ToString(md5Data[i], 16).PadLeft(2, '0');
        }
        destString = destString.PadLeft(32, '0');
        return destString;
    }

    /// <summary>
    /// 清除内存
    /// </summary>
    public static void ClearMemory() {
        GC.Collect(); Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 计算文件的MD5值
    /// </summary>
    public static string md5file(string file) {
        long lFileLength;
        return GetFileMD5AndSize(file, out lFileLength);
    }

    /// <summary>
    /// 计算文件的MD5值，返回文件大小
    /// </summary>
    public static string GetFileMD5AndSize(string file, out long fileSize) {
        try {
            // FileMode.Open throws if the file does not exist; the catch below turns that, like
            // any failure, into a plain Exception carrying only the message.
            FileStream fs = new FileStream(file, FileMode.Open);
            fileSize = fs.Length;

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++) {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        } catch (Exception ex) {
            throw new Exception("Util.GetFileMD5AndSize() error:" + ex.Message);
        }
    }

    
    static GUIStyle _style;
    static GUIStyle Style{
        get{
            // One style is shared by all labels; each DrowLabel call overwrites its font size and
            // color before drawing.
            return _style??(_style= new GUIStyle{}  );
        }
    }

    public static void DrowLabel(string text,int fontSize=50) {
        DrowLabel(text,Color.black,fontSize);
    }

    public static void DrowLabel(string text,Color color,int fontSize=50) {
        Style.fontSize = fontSize;
        Style.normal.textColor = color;
        // GUILayout calls only work during OnGUI, so DrowLabel must be called from there.
        GUILayout.Label(text, Style);
    }
}
