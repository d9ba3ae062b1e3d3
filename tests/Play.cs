using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start's commands on the example's scene, with the game's statics back at their
/// defaults, and returns what they printed.
/// </summary>
public static class Play
{
    public static string New()
    {
        foreach (Type type in typeof(_gameControl).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
        }
        return Printed(Scene.Build);
    }

    public static string Run(params string[] lines)
    {
        return Printed(() => Array.ForEach(lines, Program.Run));
    }

    /// <summary>Main menu, selection, then a tap on the selection: gun 3, 30 rounds, with rafal.</summary>
    public static string Game(params string[] before)
    {
        return New() + Run(before) + Run("tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5");
    }

    /// <summary>A game with the magazine in and the handle racked once.</summary>
    public static string Armed(params string[] before)
    {
        return Game(before) + Run("tap dugme", "wait 1", "drag repetirP -2", "release", "wait 0.2");
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
