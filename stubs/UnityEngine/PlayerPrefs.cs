// Stand-in for the Unity engine (not Unity): the saved settings, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Save writes nothing here, unlike Unity, whose Save writes the stored prefs to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void Save()
        {
        }
    }
}
