// Stand-in for the Unity engine (not Unity): emits particles by printing a line for them.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;

        public void Emit(int count)
        {
            System.Console.WriteLine("particles: " + name + " emit " + count);
        }

        public void Play()
        {
            System.Console.WriteLine("particles: " + name + " play");
        }
    }
}
