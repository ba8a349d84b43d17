// Stand-in for the log viewer plug-in: Reporter, which keeps the log messages and lists them when asked to draw.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    private readonly List<string> _logs = new List<string>();

    private void OnEnable()
    {
        Application.logMessageReceived += OnLog;
    }

    private void OnDisable()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        _logs.Add(type + ": " + condition);
    }

    public void OnGUIDraw()
    {
        foreach (string log in _logs)
        {
            GUILayout.Label(log);
        }
    }
}
