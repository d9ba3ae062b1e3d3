// Stand-in for the Unity engine (not Unity): a blank placeholder image with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
