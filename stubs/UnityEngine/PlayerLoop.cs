// Stand-in for the Unity engine's frame loop (not Unity): the example runs frames through it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>The length of one frame in seconds, before Time.timeScale.</summary>
        public const float frameTime = 0.02f;

        internal static int frame;
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<GameObject> destroyQueue = new List<GameObject>();
        static GameObject pressed;

        /// <summary>An empty scene, clock, input and settings.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            routines.Clear();
            destroyQueue.Clear();
            Resources.prefabs.Clear();
            PlayerPrefs.values.Clear();
            pressed = null;
            frame = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.down = Input.up = Input.held = false;
            Input.key = null;
            Application.hasQuit = false;
        }

        /// <summary>One frame: Start, the touch's OnMouse messages, Update, coroutines, Destroy, then
        /// end-of-frame coroutines.</summary>
        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly frameTime scaled by timeScale, unlike Unity, where the
            // length of a frame varies.
            Time.time += frameTime * Time.timeScale;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            Touch();
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    // Update is the only per-frame call here; there is no FixedUpdate or
                    // LateUpdate pass, both of which Unity also runs.
                    behaviour.Call("Update");
                }
            }
            Resume(false);
            // Destroyed objects get no OnDisable or OnDestroy call in this stub, unlike Unity,
            // which calls both before it removes them.
            foreach (GameObject go in destroyQueue)
            {
                if (!go.destroyed)
                {
                    System.Console.WriteLine("destroyed: " + go.name);
                    Remove(go);
                    go.transform.parent = null;
                }
            }
            destroyQueue.Clear();
            Resume(true);
            Input.down = Input.up = false;
            Input.key = null;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    running.AddRange(go.Behaviours().FindAll(behaviour => behaviour.enabled));
                }
            }
            return running;
        }

        static void Touch()
        {
            if (Input.down)
            {
                pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
                Send(pressed, "OnMouseDown");
            }
            else if (Input.held)
            {
                Send(pressed, "OnMouseDrag");
            }
            if (Input.up)
            {
                Send(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static void Send(GameObject go, string methodName)
        {
            if (go != null && go.activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in go.Behaviours())
                {
                    behaviour.Call(methodName);
                }
            }
        }

        /// <summary>Resumes the coroutines whose wait is over; one that waits for the end of the
        /// frame from this pass on waits for the next frame's end.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in routines.ToArray())
            {
                if (!routines.Contains(coroutine) || coroutine.endOfFrame != endOfFrame)
                {
                    continue;
                }
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(coroutine);
                }
                else if ((endOfFrame || coroutine.frame < frame) && Time.time >= coroutine.resumeAt && !coroutine.Step())
                {
                    routines.Remove(coroutine);
                }
            }
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            GameObject.all.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }
    }
}
