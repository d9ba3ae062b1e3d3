// Stand-in for the Unity engine (not Unity): the playback settings of one legacy animation clip.
namespace UnityEngine
{
    public class AnimationState
    {
        public float normalizedTime;
        public float speed = 1f;
    }
}
