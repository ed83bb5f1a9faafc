/*
 * Checks startup and saved preferences through Program.Start, Engine.Advance and the Play helpers.
 * The first test follows the logo fading in and out, the switch to the Game level with a single
 * interstitial, and a Store tap that swaps the visible panel. The second runs a scripted session
 * that spends credits and quits, then resets and starts again from the same prefs file, expecting
 * the saved values to be read back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashFadesThenGameShowsMainMenuWithAnAd()
    {
        Play.Fresh();
        Program.Start(null);
        Assert.Equal("Logo [image alpha 0.00]", Play.Line("Logo"));
        // The timings are cumulative: the logo is fully shown at 1.1 s, back at alpha 0 at 3.2 s,
        // and the Game level loads by 4.3 s.
        Engine.Advance(1.1f);
        Assert.Equal("Logo [image]", Play.Line("Logo"));
        Engine.Advance(2.1f);
        Assert.Equal("Logo [image alpha 0.00]", Play.Line("Logo"));
        Assert.Equal(0, Play.Out.Count("interstitial"));

        Engine.Advance(1.1f);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Null(Play.Line("Logo"));
        Assert.Equal("Credits \"100 Cr\"", Play.Line("Credits"));
        Assert.Null(Play.Line("StorePanel"));
        Assert.Equal(1, Play.Out.Count("interstitial"));

        Play.Tap("Store");
        Assert.NotNull(Play.Line("StorePanel"));
        Assert.Null(Play.Line("MainMenu"));
        Assert.Equal("There is no active object named Nope.", Engine.Tap("Nope"));
    }

    [Fact]
    public void QuitSavesPrefsThatTheNextRunReads()
    {
        string file = Path.Combine(Path.GetTempPath(), "quit-playerprefs.txt");
        File.Delete(file);
        Play.Fresh(file);
        Program.Start(file);
        Program.Run(new StringReader("wait 4.5\ntap Store\ntap Tune\ntap Gear1Up\nquit\nwait 1\n"));
        Assert.True(File.Exists(file));

        // Resetting without a file restores the defaults: 100 credits and no gears. This means the
        // values seen after the restart can only come from the file.
        Play.Fresh();
        Assert.Equal(100, GameData.Currencies.Credits);
        Assert.Empty(PPArray.GetIntArray("boat_0_gears"));
        Program.Start(file);
        Engine.Advance(4.5f);
        Assert.Equal("Credits \"0 Cr\"", Play.Line("Credits"));
        Assert.Equal(new[] { 31, 60, 80, 100, 120 }, GameData.Shop.BOATS[0].Gears);
        File.Delete(file);
    }
}
