/*
 * Check the game's links to outside services: store packs, sharing, leaderboards and achievements
 * through the NPBinding objects, energy kept in PlayerPrefs as Unix-second timestamps, and the
 * PlayFab login manager. Results are read from Play.Out and Play.Log, where Play.Fresh points
 * standard output and standard error, so each text check sees everything printed since the test
 * began.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class ServicesTests
{
    /// <summary>
    /// Whole Unix seconds, the unit the energy timestamps in PlayerPrefs are compared in.
    /// </summary>
    static int Now
    {
        get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    [Fact]
    public void PacksShowTheirPricesAndTheUnpaidStoreAddsNothing()
    {
        Play.Game();
        Play.Tap("Store");
        Assert.Equal("Price1000 \"$0.99\"", Play.Line("Price1000"));
        Assert.Equal("Price30000 \"$9.99\"", Play.Line("Price30000"));
        // A fresh Billing answers FAILED, so none of the four buys adds credits or ends ads, and
        // each logs one FAILED line.
        Play.Tap("Buy1000", "Buy4000", "Buy10000", "Buy30000");
        Assert.Equal(100, GameData.Currencies.Credits);
        Assert.Equal(1, GameData.Shop.ShowAds);
        Assert.Equal(4, Play.Log.Count("Transaction State = FAILED"));
    }

    [Fact]
    public void APaidPackAddsItsAmountOnceAfterARestartAndEndsTheAds()
    {
        Play.Game();
        Play.Get<brasania_GameLogic>("GameLogic").Restart();
        Engine.Advance(0.1f);
        Assert.Equal(2, Play.Out.Count("interstitial"));
        // The answer is set on the Billing that Play.Fresh created, after the restart; each pack
        // must add exactly its amount (100 + 4000 + 1000 + 10000 + 30000 = 45100), which also
        // checks that the reloaded scene does not count one purchase twice.
        NPBinding.Billing.AnswerForTests(eBillingTransactionState.PURCHASED, eBillingTransactionVerificationState.SUCCESS);
        Play.Tap("Store");
        int credits = 100;
        foreach (int pack in new[] { 4000, 1000, 10000, 30000 })
        {
            Play.Tap("Buy" + pack);
            credits += pack;
            Assert.Equal(credits, GameData.Currencies.Credits);
        }
        Assert.Equal(0, GameData.Shop.ShowAds);
        Play.Tap("Back");
        Assert.Equal(2, Play.Out.Count("interstitial"));

        // A purchase that fails verification adds nothing, so credits stay at 45100.
        NPBinding.Billing.AnswerForTests(eBillingTransactionState.PURCHASED, eBillingTransactionVerificationState.FAILED);
        Play.Tap("Store", "Buy4000");
        Assert.Equal(credits, GameData.Currencies.Credits);
    }

    [Fact]
    public void SharingPrintsTheGameAndTheLastRaceTime()
    {
        Play.Game();
        Play.Tap("ShareApp");
        Assert.Contains("[share] Check out " + GameData.GameName, Play.Out.ToString());
        Assert.Contains("(screenshot attached)", Play.Out.ToString());
        Play.Race();
        Play.Tap("ShareScore");
        float time = Play.Get<brasania_ShiftRacing>("PlayerBoat").m_RaceTime;
        // The time is joined by plain string concatenation, so the printed text must use the
        // float's default formatting.
        Assert.Contains("[share] Can you beat my time of " + time + " in " + GameData.GameName, Play.Out.ToString());
    }

    [Fact]
    public void SignInThenTheLeaderboardShowsTheRaceTime()
    {
        Play.Game();
        // Tapping Leaderboard while signed out signs in but prints no board.
        Play.Tap("Leaderboard");
        Assert.True(NPBinding.GameServices.LocalUser.IsAuthenticated);
        Assert.Equal(0, Play.Out.Count("[leaderboard"));
        Play.Race();
        Play.Get<brasania_GameLogic>("GameLogic").Restart();
        Engine.Advance(0.1f);
        Play.Tap("Leaderboard", "Achievements");
        // The best time goes out in milliseconds, e.g. 12.5 s gives 12500; the line ending right
        // after it means only one score was reported, the lost race unlocks no achievements, and
        // removing "\r" makes the checks hold with either newline style.
        long ms = Convert.ToInt64(GameData.PLAYER.Campaign.LEVELS[0].Score * 1000);
        Assert.Contains("[leaderboard best_race_time] " + ms + "\n", Play.Out.ToString().Replace("\r", ""));
        Assert.Contains("[achievements] \n", Play.Out.ToString().Replace("\r", ""));
    }

    [Fact]
    public void OnlyASignedInUserReportsAndOnlyFiveLevelsHaveAchievements()
    {
        Play.Game();
        brasania_NP_Social.Instance.UpdateLb(10f);
        brasania_NP_Social.Instance.UnlockAchievement(1);
        // Reports made before these taps sign the user in are dropped, which gives the empty
        // achievements line and a board holding only 12500, not the earlier 10000.
        Play.Tap("Achievements", "Leaderboard", "Achievements");
        // Unlocking all 20 levels reports only levels 1, 5, 10, 15 and 20, each at 100%.
        for (int level = 1; level <= 20; level++)
        {
            brasania_NP_Social.Instance.UnlockAchievement(level);
        }
        brasania_NP_Social.Instance.UpdateLb(12.5f);
        Play.Tap("Achievements", "Leaderboard");
        Assert.Contains("[achievements] \n", Play.Out.ToString().Replace("\r", ""));
        Assert.Contains("[achievements] win1 100%, win5 100%, win10 100%, win15 100%, win20 100%\n", Play.Out.ToString().Replace("\r", ""));
        Assert.Contains("[leaderboard best_race_time] 12500\n", Play.Out.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ARaceSpendsEnergyAndFromFullStartsTheCountdown()
    {
        Play.Game();
        brasania_TimerSystem energy = brasania_TimerSystem.Instance;
        Assert.Equal("Energy [image]", Play.Line("Energy"));
        Play.Tap("Play", "Race");
        // Racing from full (5) spends one unit and stores the next regeneration time about one
        // interval ahead, allowing 5 s of slack.
        Assert.Equal(4, energy.m_CurrentValue);
        Assert.InRange(PlayerPrefs.GetInt(energy.m_PP_NextKey, 0) - Now, energy.m_RegenInterval - 5, energy.m_RegenInterval);
        int next = energy.m_NextRegen;
        // Spending while already regenerating keeps m_NextRegen, so the countdown is not
        // restarted.
        energy.SubtractFromCurrent(1);
        Assert.Equal(next, energy.m_NextRegen);
        GM.EM.Do_ChangeGameState(GameState.mainmenu);
        Engine.Advance(0.1f);
        // Back at the menu, 3 of 5 units fill 0.60, and the count of 3 is saved.
        Assert.Equal("Energy [image fill 0.60]", Play.Line("Energy"));
        Assert.Equal(3, PlayerPrefs.GetInt(energy.m_PP_CurrentKey, 0));
    }

    [Fact]
    public void EnergyCatchesUpUnitByUnitAndStopsAtTheMax()
    {
        Play.Fresh();
        // Stored prefs give 2 units with the next one due an hour ago, set before the scene loads
        // so the timer reads them at start.
        PlayerPrefs.SetInt("brasania_mathbrain_energy", 2);
        PlayerPrefs.SetInt("brasania_mathbrain_energy_next", Now - 3600);
        Application.LoadLevel("Game");
        // The missed units come one per second, 3 at 1.05 s, then 4 and 5, and each moves the
        // stored due time on by one interval (within 2 s); at 5 a further add is ignored.
        Engine.Advance(1.05f);
        Assert.Equal(3, brasania_TimerSystem.Instance.m_CurrentValue);
        Engine.Advance(1f);
        Assert.Equal(4, brasania_TimerSystem.Instance.m_CurrentValue);
        Engine.Advance(1f);
        Assert.Equal(5, brasania_TimerSystem.Instance.m_CurrentValue);
        Assert.Equal(Now - 3600 + 3 * brasania_TimerSystem.Instance.m_RegenInterval, PlayerPrefs.GetInt("brasania_mathbrain_energy_next", 0), 2.0);
        brasania_TimerSystem.Instance.AddToCurrent(1);
        Assert.Equal(5, brasania_TimerSystem.Instance.m_CurrentValue);
    }

    [Fact]
    public void ClearPPWipesPlayerPrefsAtStart()
    {
        Play.Game();
        GameData.Currencies.Credits = 500;
        // The object is kept inactive while the component is added, so m_ClearPP is set before the
        // component is activated; the wipe puts credits back to the fresh 100.
        GameObject go = new GameObject("Timer");
        go.SetActive(false);
        go.AddComponent<brasania_TimerSystem>().m_ClearPP = true;
        go.SetActive(true);
        Assert.Equal(100, GameData.Currencies.Credits);
    }

    [Fact]
    public void PlayFabLogsInKeepsOneManagerAndStartsAGame()
    {
        Play.Game();
        string id = brasaniaPlayfabManager.Instance.PlayFabId;
        Assert.Matches("^[0-9A-F]{16}$", id);
        Assert.Equal("UserId \"" + id + "\"", Play.Line("UserId"));
        Assert.Contains("No user data available", Play.Log.ToString());

        Play.Get<brasania_GameLogic>("GameLogic").Restart();
        Engine.Advance(0.1f);
        Assert.Single(Engine.objects, o => o.name == "PlayfabManager");
        Assert.Equal(id, brasaniaPlayfabManager.Instance.PlayFabId);
        Assert.Equal("UserId \"" + id + "\"", Play.Line("UserId"));

        // A level that starts while the login has not answered yet shows the id once it does.
        brasaniaPlayfabManager.Instance.PlayFabId = null;
        Play.Get<brasania_GameLogic>("GameLogic").Restart();
        Engine.Advance(0.1f);
        Assert.Equal("UserId \"\"", Play.Line("UserId"));
        brasaniaPlayfabManager.Instance.Login();
        Assert.Contains("(existing account)", Play.Log.ToString());
        Engine.Advance(0.1f);
        Assert.Equal("UserId \"" + id + "\"", Play.Line("UserId"));

        // Start New is logged followed by five lines, read by position: a future time, a hex
        // value, localhost, a port from 1 to 65535 and another hex value.
        Play.Tap("Multiplayer");
        string[] lines = Play.Log.ToString().Replace("\r", "").Split('\n');
        int start = Array.IndexOf(lines, "Start New");
        Assert.True(DateTime.Parse(lines[start + 1]) > DateTime.UtcNow);
        Assert.Matches("^[0-9A-F]+$", lines[start + 2]);
        Assert.Equal("localhost", lines[start + 3]);
        Assert.InRange(int.Parse(lines[start + 4]), 1, 65535);
        Assert.Matches("^[0-9A-F]+$", lines[start + 5]);
    }

    [Fact]
    public void ALoginWithAnEmptyTitleIdTakesTheErrorPath()
    {
        Play.Game();
        typeof(brasaniaPlayfabManager).GetField("TitleId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(brasaniaPlayfabManager.Instance, "");
        // The id is cleared first so that the id from the login at the start of the test cannot
        // pass the null check.
        brasaniaPlayfabManager.Instance.PlayFabId = null;
        brasaniaPlayfabManager.Instance.Login();
        Assert.Contains("Error logging in player with custom id", Play.Log.ToString());
        Assert.Null(brasaniaPlayfabManager.Instance.PlayFabId);
    }
}
