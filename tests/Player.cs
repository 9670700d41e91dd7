using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start, typing its commands and reading what it prints.
/// </summary>
static class Player
{
    static StringWriter screen;

    public static void OpenMenu()
    {
        screen = new StringWriter();
        Console.SetOut(screen);
        UnityEngine.Random.InitState(7);
        Screen.SetResolution(1920, 1080, true);
        Program.Begin();
    }

    public static void OpenGame()
    {
        OpenMenu();
        Type("ui Play", "wait 0.1");
    }

    // Types the commands; returns what they printed.
    public static string Type(params string[] commands)
    {
        int start = screen.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return screen.ToString().Substring(start);
    }

    // What show prints for one thing, such as "text WoodCount".
    public static string Shown(string what)
    {
        foreach (string line in Type("show").Split('\n'))
        {
            if (line.StartsWith(what + ": ") || line.StartsWith(what + " at "))
            {
                return line.Substring(what.Length + (line[what.Length] == ':' ? 2 : 4)).Trim();
            }
        }
        return null;
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static setNumber Counts
    {
        get { return Get<setNumber>("BerryText"); }
    }

    // Puts a world thing at x, y, as if it had walked there.
    public static GameObject Put(string name, float x, float y)
    {
        GameObject thing = GameObject.Find(name);
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    // Points as days and challenges give them: 2 reach level one, 6 level two.
    public static void GainPoints(int points)
    {
        for (int i = 0; i < points; i++)
        {
            Get<LevelBar>("Level").addLevel(1);
        }
    }

    // Given the cost, crafts the recipe in that slot and places it where the mouse points, to the
    // right of the player by default.
    public static string Place(string slot, int wood, int stone, string mouse = "5 0")
    {
        Counts.addTheNewWood(wood);
        Counts.addTheNewStone(stone);
        return Type("wait 0.1", "mouse " + mouse, "ui " + slot, "click", "wait 0.1");
    }
}
