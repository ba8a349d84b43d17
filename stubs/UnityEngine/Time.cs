// Stand-in for the Unity engine: Time, advancing by a fixed step of 1/30 s each frame of the player loop.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, realtimeSinceStartup counts frame steps, not the real clock, and
    /// timeSinceLevelLoad never resets on a load.
    /// </summary>
    public static class Time
    {
        private const float Step = 1f / 30f;
        private static double _time, _unscaledTime;

        public static float timeScale = 1f;

        public static int frameCount { get; private set; }

        public static float deltaTime { get { return Step * timeScale; } }

        public static float unscaledDeltaTime { get { return Step; } }

        public static float time { get { return (float)_time; } }

        public static float timeSinceLevelLoad { get { return (float)_time; } }

        public static float unscaledTime { get { return (float)_unscaledTime; } }

        public static float realtimeSinceStartup { get { return (float)_unscaledTime; } }

        internal static double timeDouble { get { return _time; } }

        internal static void Advance()
        {
            frameCount++;
            _time += deltaTime;
            _unscaledTime += Step;
        }
    }
}
