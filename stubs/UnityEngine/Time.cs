// Stand-in for the Unity engine (not Unity): the game clock, which PlayerLoop advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
    }
}
