// Stand-in for the Unity engine's bridge to a Java class of the phone (not Unity, no Android).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
