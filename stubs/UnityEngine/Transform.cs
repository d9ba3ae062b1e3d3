// Stand-in for the Unity engine (not Unity): position, scale and parent of an object, without
// rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            // Setting the parent keeps localPosition, so the world position moves. Unity instead
            // keeps the world position when the parent is set.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                {
                    return localPosition;
                }
                Vector3 scale = parent.lossyScale;
                return parent.position + new Vector3(localPosition.x * scale.x, localPosition.y * scale.y, localPosition.z * scale.z);
            }
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 above = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(localScale.x * above.x, localScale.y * above.y, localScale.z * above.z);
            }
        }

        /// <summary>The child of that name, or null.</summary>
        public Transform Find(string name)
        {
            // Only direct children whose name matches exactly are found. Unity also follows a '/'
            // path.
            return children.Find(child => child.name == name);
        }
    }
}
