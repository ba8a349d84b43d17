// Stand-in for the Unity engine: Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        /// <summary>min inclusive, max exclusive (min when max &lt;= min).</summary>
        public static int Range(int min, int max) { return max <= min ? min : Source.Next(min, max); }

        /// <summary>Both ends inclusive.</summary>
        public static float Range(float min, float max) { return min + (float)Source.NextDouble() * (max - min); }
    }
}
