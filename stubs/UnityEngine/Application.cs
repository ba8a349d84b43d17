// Stand-in for the Unity engine: Application, Screen, SystemInfo and Handheld for a desktop player in the program's folder.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised for each Debug message written on the loop's thread, as Unity does for its main thread.</summary>
        public static event LogCallback logMessageReceived;

        private static readonly string Base = AppContext.BaseDirectory.TrimEnd('/', '\\');

        public static string dataPath { get { return Base; } }

        public static string streamingAssetsPath { get { return Path.Combine(Base, "StreamingAssets"); } }

        /// <summary>&lt;program folder&gt;/PersistentData, created when first asked for.</summary>
        public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(Base, "PersistentData")).FullName; } }

        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static bool isMobilePlatform { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        /// <summary>Asks the start program to stop running frames (PlayerLoop.QuitRequested).</summary>
        public static void Quit() { PlayerLoop.QuitRequested = true; }

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null && (PlayerLoop.MainThreadId == 0 || PlayerLoop.MainThreadId == Environment.CurrentManagedThreadId)) handler(condition, stackTrace, type);
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>A fixed 1280x720 screen.</summary>
    public static class Screen
    {
        public static int width { get { return 1280; } }

        public static int height { get { return 720; } }

        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>A stable id for this machine and user.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
        }
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }

    public static class Handheld
    {
        /// <summary>No video is shown; the call returns at once.</summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
    }
}
