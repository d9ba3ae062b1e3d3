// Stand-in for the Unity engine (not Unity): the base of engine objects, with Destroy and Instantiate.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>The object goes at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null && !PlayerLoop.destroyQueue.Contains(go))
            {
                PlayerLoop.destroyQueue.Add(go);
            }
        }

        /// <summary>Builds a fresh copy of a loaded prefab; OnEnable runs once the whole copy exists.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            int first = GameObject.all.Count;
            GameObject copy = prefab.builder();
            copy.name = prefab.name + "(Clone)";
            System.Console.WriteLine("spawned: " + copy.name);
            foreach (GameObject part in GameObject.all.GetRange(first, GameObject.all.Count - first))
            {
                foreach (MonoBehaviour behaviour in part.Behaviours())
                {
                    behaviour.Call("OnEnable");
                }
            }
            return copy;
        }
    }
}
