// Stand-in for the Unity engine (not Unity): what a raycast hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
    }
}
