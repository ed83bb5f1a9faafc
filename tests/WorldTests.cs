/*
 * Drives the Game scene through the Play and Engine helpers to check behaviour that follows the
 * current game state. The tests cover button taps, ChangeGameState triggers, ToggleOnGameState
 * list precedence, the enemy and particle pools, camera and rescue-boat following during a race,
 * restarting, and BRASANIA_LoadLevel. Each test starts from Play.Game, advances simulated time and
 * reads the scene back. Components the tests add themselves go through Make.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Builds the component on an inactive object so the callback can set its fields first. Awake
    /// and OnEnable then run at SetActive(true) and see the configured values rather than the
    /// defaults.
    /// </summary>
    static T Make<T>(string name, System.Action<T> set) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        set(component);
        go.SetActive(true);
        return component;
    }

    [Fact]
    public void EachButtonChangesTheStateAndShowsJustItsPanel()
    {
        Play.Game();
        string[] panels = { "MainMenu", "StorePanel", "UpgradesPanel", "LevelsPanel", "HudPanel", "EndPanel" };
        RectTransform store = Play.Get<RectTransform>("StorePanel");
        // Walks Store, Tune, Back, Go, Race. Back is expected to return to mainmenu_store, so the
        // store panel is checked twice.
        foreach (var (button, state, panel) in new[] { ("Store", GameState.mainmenu_store, "StorePanel"), ("Tune", GameState.mainmenu_upgrades, "UpgradesPanel"),
            ("Back", GameState.mainmenu_store, "StorePanel"), ("Go", GameState.mainmenu_levelselection, "LevelsPanel"), ("Race", GameState.game_start, "HudPanel") })
        {
            Play.Tap(button);
            // Panel changes are checked only after 0.3 s of simulated time.
            Engine.Advance(0.3f);
            Assert.Equal(state, GM.GAMESTATE_CURRENT);
            // Exactly one of the six panels may have a line, and it must be the panel for the
            // current state.
            Assert.Equal(new[] { panel }, panels.Where(p => Play.Line(p) != null));
            if (state == GameState.mainmenu_store)
            {
                Assert.Equal(0f, store.anchoredPosition.x, 2);
            }
        }
        // Reactivating the store panel while the state is game_start should leave it at x 800
        // after 0.3 s. While its state is current, it sits at x 0.
        store.gameObject.SetActive(true);
        Engine.Advance(0.3f);
        Assert.Equal(800f, store.anchoredPosition.x, 2);
    }

    [Fact]
    public void ChangeGameStateFiresOnStartAfterItsDelayAndOnlyForThePlayer()
    {
        Play.Game();
        // A start trigger changes state within the first 0.1 s.
        var starter = Make<ChangeGameState>("Starter", c => { c.m_Trigger = ChangeGameState.ChangeTrigger.start; c.m_GameState = GameState.mainmenu_settings; });
        Engine.Advance(0.1f);
        Assert.Equal(GameState.mainmenu_settings, GM.GAMESTATE_CURRENT);
        Assert.Equal(1, Play.Log.Count("Change state to mainmenu_settings"));
        // Disabling and re-enabling the object logs the change a second time. The start trigger
        // fires on every enable, not only the first.
        starter.gameObject.SetActive(false);
        starter.gameObject.SetActive(true);
        Assert.Equal(2, Play.Log.Count("Change state to mainmenu_settings"));
        // With a 1 s delay, nothing has changed at 0.9 s and the state has changed at 1.1 s.
        Make<ChangeGameState>("Delayed", c => { c.m_Trigger = ChangeGameState.ChangeTrigger.delay; c.m_GameState = GameState.mainmenu_tutorial; c.m_ChangeStateDelay = 1f; });
        Engine.Advance(0.9f);
        Assert.Equal(GameState.mainmenu_settings, GM.GAMESTATE_CURRENT);
        Engine.Advance(0.2f);
        Assert.Equal(GameState.mainmenu_tutorial, GM.GAMESTATE_CURRENT);
        Assert.Equal(1, Play.Log.Count("Change state to mainmenu_tutorial"));

        var zone = Make<ChangeGameState>("Zone", c => { c.m_Trigger = ChangeGameState.ChangeTrigger.ontriggerexit; c.m_GameState = GameState.game_fail; });
        zone.transform.SetParent(new GameObject("Buoys").transform);
        Collider other = new GameObject("Rock").AddComponent<Collider>();
        Collider boat = new GameObject("Boat") { tag = "Player" }.AddComponent<Collider>();
        Engine.Call(zone, "OnTriggerEnter", boat);
        Engine.Call(zone, "OnTriggerExit", other);
        Assert.Equal(GameState.mainmenu_tutorial, GM.GAMESTATE_CURRENT);
        Engine.Call(zone, "OnTriggerExit", boat);
        Assert.Equal(GameState.game_fail, GM.GAMESTATE_CURRENT);
        zone.m_Trigger = ChangeGameState.ChangeTrigger.ontriggerenter;
        zone.m_GameState = GameState.game_correct;
        Engine.Call(zone, "OnTriggerEnter", boat);
        Assert.Equal(GameState.game_correct, GM.GAMESTATE_CURRENT);
        zone.transform.SetParent(null);
        zone.m_Trigger = ChangeGameState.ChangeTrigger.ontriggerexit;
        zone.m_GameState = GameState.game_end;
        Engine.Call(zone, "OnTriggerExit", boat);
        Assert.Equal(GameState.game_end, GM.GAMESTATE_CURRENT);
    }

    [Fact]
    public void AStateInBothListsShowsTheTargetAndHandlersSeeThePreviousState()
    {
        Play.Game();
        var toggle = Make<ToggleOnGameState>("Both", t =>
        {
            t.m_EnableGameStates = new[] { GameState.game_end };
            t.m_DisableGameStates = new[] { GameState.game_end, GameState.mainmenu };
        });
        // The object starts inactive because the current state, mainmenu, is in the disable list.
        Assert.False(toggle.gameObject.activeSelf);
        GameState seen = GameState.init;
        // The handler reads the current state during the event and expects mainmenu. The new state
        // is therefore not yet current while handlers run.
        GM.EM.OnChangedGameState += s => seen = GM.GAMESTATE_CURRENT;
        GM.EM.Do_ChangeGameState(GameState.game_end);
        // game_end is in both lists, and the enable list is expected to win.
        Assert.True(toggle.gameObject.activeSelf);
        Assert.Equal(GameState.mainmenu, seen);
    }

    [Fact]
    public void EnemiesPoolSpawnInPlayLeaveParticlesAndClearOnTheMenu()
    {
        Play.Game();
        brasania_EnemySpawner spawner = brasania_EnemySpawner.Instance;
        Assert.False(spawner.m_DidCreate);
        // Four pool entries exist before the first update, but creation is only flagged after time
        // advances.
        Assert.Equal(4, spawner.m_EnemiePool.Count(e => e != null));
        Engine.Advance(0.3f);
        Assert.True(spawner.m_DidCreate);
        Assert.All(spawner.m_EnemiePool, e => Assert.Same(spawner.transform, e.transform.parent));

        Play.Tap("Play", "Race");
        Engine.Advance(3f);
        // No enemy is active 3 s into the race. At least one is active by 7 s.
        Assert.DoesNotContain(spawner.m_EnemiePool, e => e.activeSelf);
        Engine.Advance(4f);
        GameObject enemy = spawner.m_EnemiePool.First(e => e.activeSelf);
        Vector3 at = enemy.transform.position;
        Assert.Equal(-1f, at.y);
        // Spawned enemies sit at y -1, within m_Radius of the origin horizontally.
        Assert.InRange(new Vector3(at.x, 0f, at.z).magnitude, 0f, spawner.m_Radius);

        int active = spawner.m_EnemiePool.Count(e => e.activeSelf);
        spawner.DisableEnemy(enemy, true);
        // The active enemy count is unchanged after DisableEnemy. Exactly one particle becomes
        // active, at the enemy's x and z with y 0.
        Assert.Equal(active, spawner.m_EnemiePool.Count(e => e.activeSelf));
        GameObject particle = brasania_PSPool.Instance.m_PSPool.Single(p => p.activeSelf);
        // Positions are compared as strings, so they only have to match at the rounding that
        // Vector3.ToString uses.
        Assert.Equal(new Vector3(at.x, 0f, at.z).ToString(), particle.transform.position.ToString());

        // Twelve spawn calls against a pool of four leave every pooled enemy active.
        for (int i = 0; i < 12; i++)
        {
            spawner.SpawnEnemy();
        }
        Assert.All(spawner.m_EnemiePool, e => Assert.True(e.activeSelf));
        GM.EM.Do_ChangeGameState(GameState.mainmenu);
        Assert.DoesNotContain(spawner.m_EnemiePool, e => e.activeSelf);
    }

    [Fact]
    public void CameraWakesAndTheRescueBoatFollowTheRace()
    {
        Play.Game();
        SmoothFollow follow = Play.Get<SmoothFollow>("Camera");
        MegaPathFollow rescue = Play.Get<MegaPathFollow>("RescueBoat");
        // Follow is switched off beforehand so the test can show that the race tap turns it back
        // on.
        follow.enabled = false;
        Play.Tap("Play", "Race");
        Assert.True(follow.enabled);
        Assert.False(rescue.enabled);
        Engine.Advance(8f);

        Transform player = Play.Get<Transform>("PlayerBoat"), opponent = Play.Get<Transform>("OpponentBoat"), camera = Play.Get<Transform>("Camera");
        // The camera target is expected at the midpoint of the two boats. The camera's forward
        // vector is expected to be the normalised direction from the camera to that midpoint.
        Vector3 middle = Vector3.Lerp(player.position, opponent.position, 0.5f);
        Assert.Equal(middle.ToString(), Play.Get<Transform>("CameraTarget").position.ToString());
        Vector3 look = middle - camera.position;
        Assert.Equal((look * (1f / look.magnitude)).ToString(), camera.forward.ToString());
        Assert.True(rescue.enabled);
        brasania_MegaFollow rescueBoat = Play.Get<brasania_MegaFollow>("RescueBoat");
        Assert.InRange(rescueBoat.m_TargetSpeed, 10f, 20f);
        // The rescue boat's target speed lies between 10 and 20. Its path speed is between 1 and
        // one above that target.
        Assert.InRange(rescue.speed, 1f, rescueBoat.m_TargetSpeed + 1f);
        brasania_ShiftRacing racer = Play.Get<brasania_ShiftRacing>("PlayerBoat");
        // Wake emission is the throttle times 100, compared to three decimals.
        Assert.Equal(racer.m_Throttle * 100f, Play.Get<ParticleSystem>("PlayerWake").emissionRate, 3);

        // Setting the path distance to 301 turns the camera follow off within 0.1 s while the
        // state is still game_play.
        racer.m_MPF.distance = 301f;
        Engine.Advance(0.1f);
        Assert.False(follow.enabled);
        Assert.Equal(GameState.game_play, GM.GAMESTATE_CURRENT);
        follow.enabled = true;
        // Follow is re-enabled by hand, yet it is off again once the state reaches game_end.
        Engine.Advance(10f);
        Assert.Equal(GameState.game_end, GM.GAMESTATE_CURRENT);
        Assert.False(follow.enabled);

        Engine.DrawGizmos();
        // Gizmos are checked through their printed output, including the exact rounding of the
        // coordinates.
        Assert.Contains("wire sphere at (0.00, 0.00, 0.00) radius 10", Play.Out.ToString());
        Assert.Contains("wire sphere at " + Play.Get<Transform>("CameraTarget").position + " radius 1", Play.Out.ToString());
        Assert.Contains("line from (-5.00, 0.00, 200.00) to (-5.00, 0.00, 300.00)", Play.Out.ToString());
    }

    [Fact]
    public void RestartStartsANewRaceKeepingCreditsAndOneManager()
    {
        Play.Game();
        Play.Race();
        Play.Tap("Restart");
        Assert.Equal("Credits \"150 Cr\"", Play.Line("Credits"));
        // After Restart, exactly one PlayfabManager object exists, and the credits stand at 150.
        Assert.Single(Engine.objects, o => o.name == "PlayfabManager");
        Play.Tap("Play", "Race");
        Assert.Equal("CountDown \"3\"", Play.Line("CountDown"));
    }

    [Fact]
    public void LoadLevelOnAStateAdditivelyThenChangesStateAndUsesTheLoadingScene()
    {
        Play.Game();
        Engine.RegisterLevel("Extra", () => new GameObject("ExtraThing"));
        Engine.RegisterLevel("TR_LOADING", () => new GameObject("Loading"));
        Make<BRASANIA_LoadLevel>("Loader", l =>
        {
            l.m_LoadTrigger = BRASANIA_LoadLevel.LoadTrigger.gamestate;
            l.m_GameState = GameState.mainmenu_settings;
            l.m_LevelName = "Extra";
            l.m_Additive = true;
            l.m_ChangeStateWhenDone = true;
            l.m_EndGameState = GameState.mainmenu_tutorial;
        });
        Engine.Advance(0.1f);
        // The loader waits for its state, so nothing loads during the first 0.1 s.
        Assert.DoesNotContain(Engine.objects, o => o.name == "ExtraThing");
        GM.EM.Do_ChangeGameState(GameState.mainmenu_settings);
        Engine.Advance(0.1f);
        Assert.Contains(Engine.objects, o => o.name == "ExtraThing");
        // The load is additive, so the existing PlayerBoat remains alongside the new object.
        Assert.Contains(Engine.objects, o => o.name == "PlayerBoat");
        Assert.Equal(GameState.mainmenu_settings, GM.GAMESTATE_CURRENT);
        // The state stays mainmenu_settings just after the load. After 1 s more it becomes
        // m_EndGameState.
        Engine.Advance(1f);
        Assert.Equal(GameState.mainmenu_tutorial, GM.GAMESTATE_CURRENT);

        // This loader sets only the level name and the loading scene. It fires within 0.1 s and
        // switches to TR_LOADING non-additively, which removes PlayerBoat.
        Make<BRASANIA_LoadLevel>("Loader", l => { l.m_LevelName = "Game"; l.m_UseLoadingScene = true; });
        Engine.Advance(0.1f);
        Assert.Equal("TR_LOADING", Application.loadedLevelName);
        Assert.Contains(Engine.objects, o => o.name == "Loading");
        Assert.DoesNotContain(Engine.objects, o => o.name == "PlayerBoat");
    }
}
