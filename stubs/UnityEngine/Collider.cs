// Stand-in for the Unity engine (not Unity): a shape that raycasts and taps hit.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
