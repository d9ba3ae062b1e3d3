// Stand-in for the Unity engine (not Unity): the base of the game's scripts, with coroutines and
// calls by name, private methods too.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            return Coroutine.Start(this, methodName, (IEnumerator)Method(methodName).Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.routines.RemoveAll(r => r.owner == this && r.methodName == methodName);
        }

        MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
        }

        /// <summary>Calls the method of that name if this script has one; an exception is printed, as
        /// Unity logs it, and the frame goes on.</summary>
        internal bool Call(string methodName)
        {
            MethodInfo method = Method(methodName);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("exception: " + e);
            }
            return true;
        }
    }
}
