using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the engine's part around the game's scripts and takes a player's taps as typed
/// commands.
/// </summary>
public static class Program
{
    const string Help = "Commands: tap NAME | hold NAME SECONDS | wait SECONDS | screen | gizmos | quit";

    static void Main()
    {
        Start("playerprefs.txt");
        Run(Console.In);
    }

    /// <summary>Reads PlayerPrefs from the file, registers the levels and loads the splash screen.</summary>
    public static void Start(string prefsFile)
    {
        Engine.LoadPrefs(prefsFile);
        Levels.Register();
        Application.LoadLevel("Splash");
        Console.WriteLine(Help);
    }

    /// <summary>Runs commands until quit or the end of input, then saves PlayerPrefs.</summary>
    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }
        PlayerPrefs.Save();
    }

    static string Execute(string[] words)
    {
        float seconds = 0f;
        bool timed = words.Length > 0 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f;
        switch (words.Length > 0 ? words[0] : string.Empty)
        {
            case "tap" when words.Length == 2:
                return Engine.Tap(words[1]);
            case "hold" when words.Length == 3 && timed:
                return Engine.Hold(words[1], seconds);
            case "wait" when words.Length == 2 && timed:
                Engine.Advance(seconds);
                return "Waited " + seconds + " s.";
            case "screen" when words.Length == 1:
                return Engine.Screen();
            case "gizmos" when words.Length == 1:
                Engine.DrawGizmos();
                return string.Empty;
            default:
                return "Unknown command. " + Help;
        }
    }
}
