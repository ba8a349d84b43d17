// Stand-in for the Unity engine: Debug, writing to the console and raising Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, "", message); }

        public static void LogWarning(object message) { Write(LogType.Warning, "Warning: ", message); }

        public static void LogError(object message) { Write(LogType.Error, "Error: ", message); }

        /// <summary>How the loop reports an exception thrown by a message or a coroutine.</summary>
        public static void LogException(Exception exception) { Write(LogType.Exception, "Exception: ", exception); }

        private static void Write(LogType type, string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, type == LogType.Exception ? ((Exception)message).StackTrace ?? "" : "", type);
        }
    }
}
