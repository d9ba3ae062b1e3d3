// Stand-in for the Unity engine (not Unity): a box the size of its object's scale, around its
// position.
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        internal bool Holds(float x, float y)
        {
            Vector3 centre = transform.position;
            Vector3 size = transform.lossyScale;
            return Math.Abs(x - centre.x) <= Math.Abs(size.x) / 2 && Math.Abs(y - centre.y) <= Math.Abs(size.y) / 2;
        }
    }
}
