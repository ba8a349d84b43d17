// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps ints and floats, tagged by type, in a JSON file under Application.persistentDataPath
    /// that is read on first use; each set or DeleteAll rewrites the file, whereas Unity writes
    /// only on Save or quit.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>Each key holds "i:&lt;int&gt;" or "f:&lt;float&gt;"; loaded when first used, written on each change.</summary>
        private static Dictionary<string, string> _values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("f:") ? float.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        private static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }
}
