/*
 * Run races through Play and Engine, advancing simulated time by set amounts, and check the
 * countdown, both boats' gear logic, the accelerate input ramp, and what a won or lost race pays
 * and saves.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Read anew on each access, so it gives level 0 of whatever campaign data the running test
    /// holds.
    /// </summary>
    static GameData.PLAYER.Campaign.LevelItem Level1
    {
        get { return GameData.PLAYER.Campaign.LEVELS[0]; }
    }

    [Fact]
    public void RaceCountsDownRunsBothBoatsAndPaysAtTheEnd()
    {
        Play.Game();
        Play.Tap("Play", "Level1", "Race");
        Assert.Equal("CountDown \"3\"", Play.Line("CountDown"));
        Assert.True(Play.Get<brasania_ShiftRacingAI>("OpponentBoat").m_Boats[1].activeSelf);
        Engine.Advance(1f);
        Assert.Equal("CountDown \"2\"", Play.Line("CountDown"));
        // Timeline: the countdown shows 3, then 2 after 1 s; at 2.35 s the throttle is held for
        // 0.55 s and RPM reads 8000 in green. Changing these amounts or the later shift times can
        // move a shift out of the sweet spot and change the count of three perfect shifts.
        Engine.Advance(1.35f);
        Engine.Hold("Accelerate", 0.55f);
        Assert.Equal("RPM \"8000\" RGBA(0.000, 1.000, 0.000, 1.000)", Play.Line("RPM"));

        Engine.Advance(5f);
        Assert.Equal(GameState.game_play, GM.GAMESTATE_CURRENT);
        Assert.Contains("fill", Play.Line("PlayerBar"));
        Assert.NotEqual("OpponentTime \"0.000\"", Play.Line("OpponentTime"));
        Play.Tap("Shift");
        Assert.Equal("Gear \"GEAR 2\"", Play.Line("Gear"));
        Engine.Advance(4.5f);
        Play.Tap("Shift");

        Engine.Advance(15f);
        brasania_ShiftRacing player = Play.Get<brasania_ShiftRacing>("PlayerBoat");
        brasania_ShiftRacingAI opponent = Play.Get<brasania_ShiftRacingAI>("OpponentBoat");
        Assert.Equal(GameState.game_end, GM.GAMESTATE_CURRENT);
        Assert.True(player.m_RaceTime < opponent.m_RaceTime);
        Assert.Equal("EndHeader \"YOU WON\"", Play.Line("EndHeader"));
        Assert.Equal(3, player.m_PerfectShifts);
        // A win pays 400 on top of the fresh 100 credits, and the race time is saved as level 1's
        // score.
        Assert.Equal("EndCredits \"+400\"", Play.Line("EndCredits"));
        Assert.Equal(string.Format("PlayerTimeEnd \"{0:0.000}\"", player.m_RaceTime), Play.Line("PlayerTimeEnd"));
        Assert.Equal(string.Format("OpponentTimeEnd \"{0:0.000}\"", opponent.m_RaceTime), Play.Line("OpponentTimeEnd"));
        Assert.Equal(500, GameData.Currencies.Credits);
        Assert.Equal(player.m_RaceTime, Level1.Score);
        Assert.Equal(1, Level1.DidWin);
    }

    [Fact]
    public void ASlowerRaceKeepsTheBestTimeAndALostRacePaysFifty()
    {
        Play.Game();
        // A preset best of 5 s is kept over a slower lost race, which pays 50 (100 to 150).
        Level1.Score = 5f;
        Play.Race();
        Assert.Equal("EndHeader \"YOU LOST\"", Play.Line("EndHeader"));
        Assert.Equal("EndCredits \"+50\"", Play.Line("EndCredits"));
        Assert.Equal(150, GameData.Currencies.Credits);
        Assert.Equal(5f, Level1.Score);
        Assert.Equal(0, Level1.DidWin);
    }

    [Fact]
    public void ThePlayerCountsShiftsInTheSweetSpotAndStopsAtTheTopGear()
    {
        Play.Game();
        Play.Tap("Play");
        brasania_ShiftRacing player = Play.Get<brasania_ShiftRacing>("PlayerBoat");
        Assert.Equal(GameData.Shop.BOATS[0].Gears, player.m_Speeds);
        Assert.Equal(5f, player.m_BaseAccel);

        player.m_Throttle = 0.85f;
        player.ChangeGears(1);
        Assert.Equal(1, player.m_PerfectShifts);
        // A shift at throttle 0.5 and RPM 0.5 adds no perfect shift and costs 0.2 of accel.
        player.m_Throttle = 0.5f;
        player.m_RPM = 0.5f;
        player.ChangeGears(1);
        Assert.Equal(1, player.m_PerfectShifts);
        Assert.Equal(5f - 0.2f, player.m_Accel, 4);

        // Five more shifts from gear index 2 stop at index 4, labelled GEAR 5; the label may be
        // off screen outside a race, so its text is read directly when Line gives null.
        for (int i = 0; i < 5; i++)
        {
            player.ChangeGears(1);
        }
        Assert.Equal(4, player.m_CurrentGear);
        Assert.Equal("Gear \"GEAR 5\"", Play.Line("Gear") ?? "Gear \"" + player.m_txtGear.text + "\"");
    }

    [Fact]
    public void TheOpponentShiftsPastTheSweetSpotAndHoldsItsTopGear()
    {
        Play.Game();
        Play.Tap("Play", "Race");
        Engine.Advance(3f);
        brasania_ShiftRacingAI opponent = Play.Get<brasania_ShiftRacingAI>("OpponentBoat");
        Assert.Equal(Level1.Gears, opponent.m_Speeds);
        // The opponent holds gear 0 at 75% of its first gear speed and has shifted one Engine.Step
        // after reaching 85%; ChangeGears(10) then stops at index 4.
        opponent.m_MPF.speed = 0.75f * opponent.m_Speeds[0];
        Engine.Advance(Engine.Step);
        Assert.Equal(0, opponent.m_CurrentGear);
        opponent.m_MPF.speed = 0.85f * opponent.m_Speeds[0];
        Engine.Advance(Engine.Step);
        Assert.Equal(1, opponent.m_CurrentGear);

        opponent.ChangeGears(10);
        Assert.Equal(4, opponent.m_CurrentGear);
    }

    [Fact]
    public void AccelerateRisesWhileHeldAndFallsAfterWithinZeroToOne()
    {
        Play.Game();
        Play.Tap("Play", "Race");
        UIButton accelerate = Play.Get<UIButton>("Accelerate");
        Engine.Hold("Accelerate", 0.2f);
        Assert.Equal(0.25f, accelerate.inputValue, 3);
        Engine.Hold("Accelerate", 1f);
        Assert.Equal(0.95f, accelerate.inputValue, 3);
        Engine.Advance(0.3f);
        // Once released, the value falls from 0.95 to 0.5 within 0.3 s, and after another 1 s it
        // rests at exactly 0, not below.
        Assert.Equal(0.5f, accelerate.inputValue, 3);
        Engine.Advance(1f);
        Assert.Equal(0f, accelerate.inputValue);
    }
}
