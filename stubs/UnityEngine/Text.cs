// Stand-in for the Unity engine's UI text (not Unity): prints its text when it changes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (value != shown)
                {
                    System.Console.WriteLine("text: " + name + " " + value);
                }
                shown = value;
            }
        }
    }
}
