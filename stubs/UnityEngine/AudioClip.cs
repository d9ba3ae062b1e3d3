// Stand-in for the Unity engine (not Unity): a blank placeholder sound with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
