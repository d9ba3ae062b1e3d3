// Stand-in for the Unity engine (not Unity): maths helpers.
namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>Unity's rule: below min gives min, else above max gives max; min above max does not
        /// throw.</summary>
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }
            return value > max ? max : value;
        }
    }
}
