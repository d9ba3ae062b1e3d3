// Stand-in for the Unity engine (not Unity): plays an animation state by printing a line for it.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;

        public void Play(string stateName)
        {
            System.Console.WriteLine("animation: " + name + " " + stateName);
        }
    }
}
