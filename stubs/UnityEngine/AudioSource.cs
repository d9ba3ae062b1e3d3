// Stand-in for the Unity engine (not Unity): plays a sound by printing a line for it.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            System.Console.WriteLine("sound: " + name + " " + sound.name + (pitch == 1f ? "" : " pitch " + pitch));
        }
    }
}
