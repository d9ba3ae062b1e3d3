// Stand-in for the Unity engine (not Unity): a wait until the frame's end.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
