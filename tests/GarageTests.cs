/*
 * Drive the garage side of the game through Play and Engine: each test starts from a fresh install
 * at the main menu, taps objects by name, advances simulated time and then checks printed screen
 * lines, component state and the static GameData. Steps inside a test build on each other, since
 * credits, selections and running tweens carry over from one assert to the next.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Out.Count counts every "interstitial" printed so far, so each figure is a running total:
    /// Play.Game shows one, and a Store and Back round trip adds one while ShowAds is 1 and none
    /// once it is 0.
    /// </summary>
    [Fact]
    public void CreditsFollowEveryChangeAndAdsShowWhileShowAdsIsOne()
    {
        Play.Game();
        Assert.Equal(1, Play.Out.Count("interstitial"));
        GameData.Currencies.Credits = 350;
        Engine.Advance(0.1f);
        Assert.Equal("Credits \"350 Cr\"", Play.Line("Credits"));

        Play.Tap("Store", "Back");
        Assert.Equal(2, Play.Out.Count("interstitial"));
        GameData.Shop.ShowAds = 0;
        Play.Tap("Store", "Back");
        Assert.Equal(2, Play.Out.Count("interstitial"));

        // The ad after a failed race is pinned to a window: none at 0.7 s after the state change,
        // one by 0.8 s.
        GM.EM.Do_ChangeGameState(GameState.game_fail);
        Engine.Advance(0.7f);
        Assert.Equal(2, Play.Out.Count("interstitial"));
        Engine.Advance(0.1f);
        Assert.Equal(3, Play.Out.Count("interstitial"));
    }

    [Fact]
    public void TheShopWrapsShowsOneModelAndSellsALockedBoat()
    {
        Play.Game();
        Play.Tap("Store");
        Engine.Advance(0.5f);
        // Once the 0.5 s tweens settle, owned boat 0 keeps BuyBoat down at y -400 and the Logo, Go
        // and Tune rows at -150.
        Assert.Equal("BuyBoat [image] [button] at (0, -400)", Play.Line("BuyBoat"));
        Assert.Equal("Logo [image] at (0, -150)", Play.Line("Logo"));
        Assert.Equal("Go [image] [button] at (0, -150)", Play.Line("Go"));
        Assert.Equal("Tune [image] [button] at (0, -150)", Play.Line("Tune"));
        // Prev from boat 0 wraps round to Model19, the last of the 20 models, priced 1000 Cr.
        Play.Tap("Prev");
        Assert.Equal("Price \"1000 Cr\"", Play.Line("Price"));
        Assert.True(Play.Get<Transform>("Model19").gameObject.activeSelf);
        Assert.False(Play.Get<Transform>("Model0").gameObject.activeSelf);
        Play.Tap("Next");
        Assert.Equal("Price \"0 Cr\"", Play.Line("Price"));
        Assert.Single(System.Linq.Enumerable.Range(0, 20), i => Play.Get<Transform>("Model" + i).gameObject.activeSelf);

        // Locked boat 1 swaps the rows but leaves BoatIdx at 0, so it is shown without being
        // chosen.
        Play.Tap("Next");
        Engine.Advance(0.5f);
        Assert.Equal(-150f, Play.Get<RectTransform>("BuyBoat").anchoredPosition.y, 2);
        Assert.Equal(-400f, Play.Get<RectTransform>("Go").anchoredPosition.y, 2);
        Assert.Equal(0, GameData.Shop.BoatIdx);

        // 1200 credits leave 200, so boat 1 costs 1000; buying it both unlocks and chooses it, and
        // the rows return to the owned layout.
        GameData.Currencies.Credits = 1200;
        Play.Tap("BuyBoat");
        Engine.Advance(0.5f);
        Assert.Equal(200, GameData.Currencies.Credits);
        Assert.Equal(1, GameData.Shop.BOATS[1].Unlocked);
        Assert.Equal(1, GameData.Shop.BoatIdx);
        Assert.Equal(-400f, Play.Get<RectTransform>("BuyBoat").anchoredPosition.y, 2);
        Assert.Equal(-150f, Play.Get<RectTransform>("Go").anchoredPosition.y, 2);
        Assert.Equal(-150f, Play.Get<RectTransform>("Tune").anchoredPosition.y, 2);
        Assert.Equal(-150f, Play.Get<RectTransform>("Logo").anchoredPosition.y, 2);
    }

    [Fact]
    public void ABoatShortOfCreditsIsNotSoldAndBuyBoatShakes()
    {
        Play.Game();
        Play.Tap("Store", "Next");
        Transform buyBoat = Play.Get<Transform>("BuyBoat");
        Vector3 before = buyBoat.position;
        // Positions are compared as printed strings: the button must have moved right after the
        // refused tap and be back on its start point once the 0.5 s shake ends, with the 100
        // credits of a fresh install untouched.
        Play.Tap("BuyBoat");
        Assert.NotEqual(before.ToString(), buyBoat.position.ToString());
        Engine.Advance(0.5f);
        Assert.Equal(before.ToString(), buyBoat.position.ToString());
        Assert.Equal(100, GameData.Currencies.Credits);
        Assert.Equal(0, GameData.Shop.BOATS[1].Unlocked);
        Assert.Equal(0, GameData.Shop.BoatIdx);
    }

    [Fact]
    public void UpgradesSpendCreditsAndTheBarsFollow()
    {
        Play.Game();
        Assert.Equal(new[] { 30, 60, 80, 100, 120 }, GameData.Shop.BOATS[19].Gears);
        Play.Tap("Store", "Tune");
        // The accel fills of 0.21 at accel 5 and 0.25 at accel 6 are consistent with accel over
        // the cap of 24 tested next (5/24 ≈ 0.21, 6/24 = 0.25).
        Assert.Equal("AccelBar [image fill 0.21]", Play.Line("AccelBar"));
        Assert.Equal("Gear1Bar [image fill 0.15]", Play.Line("Gear1Bar"));
        Assert.Equal("Gear5Bar [image fill 0.50]", Play.Line("Gear5Bar"));

        // Gear5Up takes all 100 credits, and 120 to 121 leaves the two-decimal bar at 0.50;
        // AccelUp with 0 credits is then refused, leaving accel at 5.
        Play.Tap("Gear5Up");
        Assert.Equal(121, GameData.Shop.BOATS[0].Gears[4]);
        Assert.Equal(0, GameData.Currencies.Credits);
        Assert.Equal("Gear5Bar [image fill 0.50]", Play.Line("Gear5Bar"));
        Play.Tap("AccelUp");
        Assert.Equal(5f, GameData.Shop.BOATS[0].BaseAccel);
        Assert.Equal("AccelBar [image fill 0.21]", Play.Line("AccelBar"));

        GameData.Currencies.Credits = 100;
        Play.Tap("AccelUp");
        Assert.Equal(6f, GameData.Shop.BOATS[0].BaseAccel);
        Assert.Equal("AccelBar [image fill 0.25]", Play.Line("AccelBar"));
    }

    [Fact]
    public void AnUpgradeButtonTurnsOffAtItsCap()
    {
        Play.Game();
        // Accel is set one below the cap before the Tune screen opens; a single 100-credit upgrade
        // (500 to 400) reaches 24 and disables the button, after which Engine.Tap only returns a
        // refusal.
        GameData.Shop.BOATS[0].BaseAccel = 23f;
        GameData.Currencies.Credits = 500;
        Play.Tap("Store", "Tune");
        Assert.Equal("AccelUp [image] [button]", Play.Line("AccelUp"));
        Play.Tap("AccelUp");
        Assert.Equal("AccelUp [image] [button, not interactable]", Play.Line("AccelUp"));
        Assert.Equal("AccelUp is not interactable.", Engine.Tap("AccelUp"));
        Assert.Equal(24f, GameData.Shop.BOATS[0].BaseAccel);
        Assert.Equal(400, GameData.Currencies.Credits);
    }

    [Fact]
    public void LevelsUnlockByWinsAndTheChosenOneIsRaced()
    {
        Play.Game();
        Play.Tap("Play");
        Assert.Equal("Level1 [toggle on]", Play.Line("Level1"));
        Assert.Equal("Best \"0.000\"", Play.Line("Best"));
        Assert.Equal("Level2 [toggle off, not interactable]", Play.Line("Level2"));
        Assert.True(Play.Get<brasania_LevelSelectionbutton>("Level2").m_Lock.activeSelf);
        Assert.False(Play.Get<brasania_LevelSelectionbutton>("Level2").m_LevelNumber.activeSelf);
        Assert.False(Play.Get<brasania_LevelSelectionbutton>("Level1").m_Lock.activeSelf);
        Assert.Equal("Level2 is not interactable.", Engine.Tap("Level2"));

        // After a win on level 1 and a return to the main menu, only level 2 opens, and Best shows
        // 12.5 to three decimals.
        GameData.PLAYER.Campaign.LEVELS[0].DidWin = 1;
        GameData.PLAYER.Campaign.LEVELS[0].Score = 12.5f;
        GM.EM.Do_ChangeGameState(GameState.mainmenu);
        Play.Tap("Play");
        Assert.Equal("Best \"12.500\"", Play.Line("Best"));
        Assert.Equal("Level2 [toggle off]", Play.Line("Level2"));
        Assert.False(Play.Get<brasania_LevelSelectionbutton>("Level2").m_Lock.activeSelf);
        Assert.Equal("Level3 [toggle off, not interactable]", Play.Line("Level3"));

        // The level index is zero-based, and the toggles are exclusive, so choosing level 1 again
        // turns level 2 off.
        Play.Tap("Level2");
        Assert.Equal(1, GameData.PLAYER.Campaign.m_CurrentLevelIdx);
        Play.Tap("Level1");
        Assert.Equal(0, GameData.PLAYER.Campaign.m_CurrentLevelIdx);
        Assert.Equal("Level2 [toggle off]", Play.Line("Level2"));
        // Level 2 brings out opponent boat 2 (level 1 uses boat 1), with that level's gear speeds
        // and a base accel of 6.
        Play.Tap("Level2", "Race");
        brasania_ShiftRacingAI opponent = Play.Get<brasania_ShiftRacingAI>("OpponentBoat");
        Assert.True(opponent.m_Boats[2].activeSelf);
        Assert.False(opponent.m_Boats[1].activeSelf);
        Assert.Equal(GameData.PLAYER.Campaign.LEVELS[1].Gears, opponent.m_Speeds);
        Assert.Equal(6f, opponent.m_BaseAccel);
    }
}
