// Stand-in for the Unity engine (not Unity): the touch (as mouse button 0) and keys of this frame,
// which the example sets before it runs a frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down;
        internal static bool up;
        internal static bool held;
        internal static KeyCode? key;

        public static bool GetMouseButtonDown(int button)
        {
            return down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return key == code;
        }

        /// <summary>The finger goes down at that point in the next frame.</summary>
        public static void Press(Vector3 position)
        {
            mousePosition = position;
            down = true;
            held = true;
        }

        /// <summary>The finger is lifted in the next frame.</summary>
        public static void Release()
        {
            up = held;
            held = false;
        }

        public static void PressKey(KeyCode code)
        {
            key = code;
        }
    }
}
