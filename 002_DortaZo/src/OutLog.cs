/*
 * Queues every Unity log message and writes the queue to OutLog.txt in the persistent data path. A
 * coroutine appends pending lines once per second. Errors and exceptions are also kept in a short
 * on-screen list that OnGUI draws while Config.Instance.ScreenOutLog is on. The file is deleted in
 * Start, so each run begins a new log.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

public class OutLog : MonoBehaviour
{
    private string _outpath;
    void Start()
    {
        _outpath = Application.persistentDataPath + "/OutLog.txt";
        if (File.Exists(_outpath))
            File.Delete(_outpath);
        Application.logMessageReceived += HandleLog;
        Debug.Log("Start Write Log!");
        StartCoroutine("AddLog");
    }

    /// <summary>
    /// Shared by all instances: HandleLog appends to _mWriteTxt, AddLog drains it, and Log fills
    /// _mLines for OnGUI.
    /// </summary>
    static private List<string> _mWriteTxt = new List<string>();
    static private List<string> _mLines = new List<string>();
    /// <summary>
    /// 添加日志
    /// </summary>
    private IEnumerator AddLog()
    {
        while (true)
        {
            if (_mWriteTxt.Count > 0)
            {
                // The snapshot lets entries added while writing wait for the next pass; each line
                // reopens the file in append mode and is then removed by value.
                string[] temp = _mWriteTxt.ToArray();
                foreach (var t in temp)
                {
                    using (StreamWriter writer = new StreamWriter(_outpath, true, Encoding.UTF8))
                    {
                        writer.WriteLine(t);
                    }
                    _mWriteTxt.Remove(t);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Each message becomes three queued lines: type, text and stack trace.
        _mWriteTxt.Add(type.ToString());
        _mWriteTxt.Add(logString);
        _mWriteTxt.Add(stackTrace);

        if (!Config.Instance.ScreenOutLog) return;
        if (type == LogType.Error || type == LogType.Exception)
            Log(type + "\n" + logString + "\n" + stackTrace);
    }

    static public void Log(params object[] objs)
    {
        string text = string.Empty;
        for (int i = 0; i < objs.Length; i++)
        {
            // The newline is only added once the text is non-empty, so leading objects with empty
            // text add no blank lines.
            if (!string.IsNullOrEmpty(text))
                text += "\n";
            text += objs[i].ToString();
        }
        if (Application.isPlaying)
        {
            // Keeps at most 21 lines: at 21 the oldest is dropped and the new one added, giving 21
            // again.
            if (_mLines.Count > 20)
                _mLines.RemoveAt(0);
            _mLines.Add(text);
        }
    }

    void OnGUI()
    {
        if (!Config.Instance.ScreenOutLog) return;
        for (int i = 0, imax = _mLines.Count; i < imax; ++i)
            GameTools.DrowLabel(_mLines[i], Color.red, 20);
    }
}
