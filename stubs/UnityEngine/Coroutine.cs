// Stand-in for the Unity engine (not Unity): a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
        internal bool endOfFrame;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        internal static Coroutine Start(MonoBehaviour owner, string methodName, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, methodName = methodName, routine = routine };
            if (coroutine.Step())
            {
                PlayerLoop.routines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>Resumes the routine; false once it has ended.</summary>
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            frame = PlayerLoop.frame;
            resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
            endOfFrame = routine.Current is WaitForEndOfFrame;
            return true;
        }
    }
}
