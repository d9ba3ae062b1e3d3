// Stand-in for the Unity engine (not Unity): a raycast along z against the boxes of active objects.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject go in GameObject.all)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (go.activeInHierarchy && box != null && box.enabled && box.Holds(ray.origin.x, ray.origin.y))
                {
                    hitInfo.collider = box;
                    return true;
                }
            }
            return false;
        }
    }
}
