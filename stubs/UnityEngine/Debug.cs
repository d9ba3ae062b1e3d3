// Stand-in for the Unity engine (not Unity): the console log.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine("log: " + message);
        }
    }
}
