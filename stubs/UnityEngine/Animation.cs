// Stand-in for the Unity engine (not Unity): legacy animation clips by name, played by printing a
// line.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clipName]
        {
            get
            {
                if (!states.ContainsKey(clipName))
                {
                    states[clipName] = new AnimationState();
                }
                return states[clipName];
            }
        }

        public void Play(string clipName)
        {
            System.Console.WriteLine("animation: " + name + " " + clipName);
        }
    }
}
