using UnityEngine;
using System;

[Serializable]
public class GameLog : MonoBehaviour
{
    public enum GameLogType : long
    {
        System, //系统类(例如更新流程/连接Server/配置读取信息等)
        Lua, //Lua相关功能
        HttpProtocol, //HTTP协议消息
        Data, //数据
        Login, //登录
        Lobby,
        Battle,
        XuelCustom,
        Guild,
        // Each name the callers use has its own value (and mask bit), so a log prints the name its
        // caller gave.
        DataManage, //数据表管理
        Table, //配置表
        Getting, //界面数据获取
        NewTypeGuild, //公会(新)
        Init, //初始化与登录后的数据
        EGameStart, //进入战斗前的准备
        GAME, //游戏数据管理
        Normal, //一般信息
        General,
        Log,
        MyLog,
        DEFAULT,
        ALWAYS,
        TBD,
        StackTrace,
        Error, //错误
        ERROR,
        error,
        MyError,
        Exception,
        UI, //界面
        SelectRewardBoard,
        ShoppingBoxBoard,
        Story,
        Art, //美术资源(模型/特效)
        Action, //界面动作与表现
        AI, //战斗AI与特效缓存
        Net, //网络
        Protocol, //战斗协议
        Observer, //Socket消息
        Thunder, //Socket连接与声音
        Mt, //单位音效
        Town, //塔
        Notice, //公告
        TD, //TalkingData统计
        
        /// <summary>
        /// Max must stay last, since LogTypeLen counts the categories before it.
        /// </summary>
        Max,
    }

    public enum LogType
    {
        Log,
        Error,
        Warning,
    }

    public int TypeMask;
    public GameLogType Type;

    const int LogTypeLen = (int)GameLogType.Max;

    public static GameLog Instance;

    public bool IsShowLog = true;

    public static void Log(GameLogType type, string str)
    {
        // While Instance is unset, messages are dropped without error.
        if (null == Instance)
        {
            return;
        }
        Instance.ShowLog(LogType.Log, type, str);
    }

    public static void LogError(GameLogType type, string str)
    {
        if (null == Instance)
        {
            return;
        }
        Instance.ShowLog(LogType.Error, type,str);
    }

    public static void LogWarning(GameLogType type, string str)
    {
        if (null == Instance)
        {
            return;
        }
        Instance.ShowLog(LogType.Warning, type, str);
    }

    public void ShowLog(LogType lType, GameLogType type, string str)
    {
        // A message passes only if logging is on and bit (int)type is set in the value of Type
        // read as a mask. For example, Login is 4, so its bit is 1 << 4 = 16.
        if (IsShowLog && ((1L << (int)type) & (long)Type) != 0)
        {
            // The category name is prefixed so entries can be told apart in the console.
            string text = "GameLogType=" + type + " " + str;
            switch (lType)
            {
                case LogType.Error:
                    {
                        Debug.LogError(text);
                    }
                    break;
                case LogType.Log:
                    {
                        Debug.Log(text);
                    }
                    break;
                case LogType.Warning:
                    {
                        Debug.LogWarning(text);
                    }
                    break;
                default:
                    {
                        Debug.Log(text);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// This bypasses both the on/off switch and the category filter.
    /// </summary>
    public static void LogDebug(string str)
    {
        Debug.Log(str);
    }
}
