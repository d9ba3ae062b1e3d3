// Stand-in for the Unity engine (not Unity): the prefabs by name, which the example registers as
// builders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }

        public static void Register(string path, Func<GameObject> build)
        {
            prefabs[path] = new GameObject(path, build);
        }
    }
}
