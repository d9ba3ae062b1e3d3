// Stand-in for the Unity engine (not Unity): the app runs as on the phone, not in the editor.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor { get { return false; } }

        /// <summary>Set by Quit; the example ends its run then.</summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }
    }
}
