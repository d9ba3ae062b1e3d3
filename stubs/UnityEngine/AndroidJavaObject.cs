// Stand-in for the Unity engine's bridge to the phone's Android activity (not Unity, no Android):
// each call on the activity prints "activity: NAME ARGS".
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(("activity: " + methodName + " " + string.Join(" ", args)).TrimEnd());
        }

        public void Dispose()
        {
        }
    }
}
