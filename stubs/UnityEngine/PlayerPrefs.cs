// Stand-in for UnityEngine.PlayerPrefs: an in-memory store, emptied by Frames.Reset.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class PlayerPrefs
    {
        /// <summary>
        /// Nothing here is written to disk or kept between runs, unlike Unity's PlayerPrefs.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }
}
