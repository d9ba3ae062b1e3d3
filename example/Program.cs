/*
 * Drives the game from text: after the scene is built, each input line is split into words, the
 * second word is looked up by name with GameObject.Find, the Input stub is set as the command
 * needs, and PlayerLoop.Frame runs so the scripts see it.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then reads one command a line from standard input and runs frames
/// for it, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// tap NAME, press NAME, release, drag NAME DX, key KEY, click OBJECT METHOD, wait SECONDS.
    /// </summary>
    public static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + line);
        GameObject target = word.Length > 1 ? GameObject.Find(word[1]) : null;
        // Only these four commands need an object; key and wait read word[1] as a key or a number,
        // and release ignores it.
        if (target == null && (word[0] == "tap" || word[0] == "press" || word[0] == "drag" || word[0] == "click"))
        {
            Console.WriteLine("no active object " + (word.Length > 1 ? word[1] : string.Empty));
            return;
        }
        switch (word[0])
        {
            case "tap":
                // Press and release go to separate frames, so one frame sees the touch go down and
                // the next sees it lifted.
                Input.Press(target.transform.position);
                PlayerLoop.Frame();
                Input.Release();
                PlayerLoop.Frame();
                break;
            case "press":
                Input.Press(target.transform.position);
                PlayerLoop.Frame();
                break;
            case "release":
                Input.Release();
                PlayerLoop.Frame();
                break;
            case "drag":
                Input.Press(target.transform.position);
                PlayerLoop.Frame();
                // The pointer moves after the press frame, so the next frame sees the finger
                // moved; "drag repetirP -2" moves it 2 units left.
                Input.mousePosition.x += float.Parse(word[2], CultureInfo.InvariantCulture);
                PlayerLoop.Frame();
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(word[1]));
                PlayerLoop.Frame();
                break;
            case "click":
                target.SendMessage(word[2]);
                PlayerLoop.Frame();
                break;
            case "wait":
                // Runs seconds / frameTime frames, rounded to the nearest whole count with halves
                // to even.
                for (int i = 0; i < Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / PlayerLoop.frameTime); i++)
                {
                    PlayerLoop.Frame();
                }
                break;
            default:
                Console.WriteLine("unknown command " + word[0]);
                break;
        }
    }
}
