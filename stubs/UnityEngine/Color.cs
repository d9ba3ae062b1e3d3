// Stand-in for the Unity engine (not Unity): a colour.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
    }
}
