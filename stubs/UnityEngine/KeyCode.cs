// Stand-in for the Unity engine (not Unity): the keys the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
