using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as a fresh install, and reads what the host shows.</summary>
static class Play
{
    public static StringWriter Out;
    public static StringWriter Log;

    /// <summary>What PlayerPrefs hold once the game's static data is first read on a new install.</summary>
    static readonly Dictionary<string, object> firstLaunch = FirstLaunch();

    static Dictionary<string, object> FirstLaunch()
    {
        PlayerPrefs.DeleteAll();
        Assert.NotEmpty(GameData.Shop.BOATS);
        return new Dictionary<string, object>(PlayerPrefs.values);
    }

    /// <summary>No saved prefs, no kept objects, the game's static data as at a first launch.</summary>
    public static void Fresh(string prefsFile = null)
    {
        if (brasaniaPlayfabManager.Instance != null)
        {
            UnityEngine.Object.Destroy(brasaniaPlayfabManager.Instance.gameObject);
        }
        PlayerPrefs.DeleteAll();
        foreach (var pair in firstLaunch)
        {
            PlayerPrefs.values[pair.Key] = pair.Value;
        }
        Engine.LoadPrefs(prefsFile);
        GM.GAMESTATE_CURRENT = GameState.mainmenu;
        NPBinding.GameServices = new GameServices();
        NPBinding.Billing = new Billing();
        UnityEngine.Random.InitState(7);
        Out = new StringWriter();
        Log = new StringWriter();
        Console.SetOut(Out);
        Console.SetError(Log);
        Levels.Register();
    }

    /// <summary>A fresh install that has loaded Game and shows the main menu.</summary>
    public static void Game()
    {
        Fresh();
        Application.LoadLevel("Game");
        Engine.Advance(0.1f);
    }

    public static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.StartsWith("Tapped", Engine.Tap(name));
        }
    }

    /// <summary>From the main menu, a race with no throttle and no shifts, to its end.</summary>
    public static void Race()
    {
        Tap("Play", "Race");
        Engine.Advance(40f);
        Assert.Equal(GameState.game_end, GM.GAMESTATE_CURRENT);
    }

    /// <summary>The screen line of the active object of this name, or null.</summary>
    public static string Line(string name)
    {
        return Engine.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + " "));
    }

    public static T Get<T>(string name) where T : class
    {
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }

    public static int Count(this StringWriter writer, string text)
    {
        return writer.ToString().Split(text).Length - 1;
    }
}
