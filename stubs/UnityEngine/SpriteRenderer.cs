// Stand-in for the Unity engine (not Unity): draws a sprite; nothing is drawn here.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color;
        public Sprite sprite;
    }
}
