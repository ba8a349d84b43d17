/*
 * Writes a MyLog entry with the message wrapped in marker lines.
 */
using UnityEngine;

public class DebugXL : GameLog
{
    public static void Log(string str)
    {
        GameLog.Log(GameLogType.MyLog, "__________________ " + str + " __________________by DRADELIN");
    }

}
