// Stand-in for the analytics SDK: TalkingDataGA, the session and custom events, and the record of every call.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>
    /// One line per call the analytics SDK received, oldest first.
    /// </summary>
    public static readonly List<string> Events = new List<string>();

    /// <summary>
    /// Records a call and prints it to the console.
    /// </summary>
    internal static void Record(string line)
    {
        Events.Add(line);
        Debug.Log("[Analytics] " + line);
    }

    public static void OnStart(string appId, string channelId)
    {
        Record("OnStart appId=" + appId + " channelId=" + channelId);
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        string line = "OnEvent " + actionId;
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                line += " " + pair.Key + "=" + pair.Value;
            }
        }
        Record(line);
    }

    public static void OnEnd()
    {
        Record("OnEnd");
    }
}
