using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The scenes, built in code: every component placed and its fields set as the engine's inspector
/// would, before the level's Awake calls run.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        Engine.RegisterLevel("Splash", BuildSplash);
        Engine.RegisterLevel("Game", BuildGame);
    }

    static void BuildSplash()
    {
        GameObject logo = Ui("Logo", null);
        logo.AddComponent<Image>();
        BRASANIA_Fade fade = logo.AddComponent<BRASANIA_Fade>();
        fade.m_Trigger = BRASANIA_Fade.Trigger.start;
        fade.m_FadeInTime = 1f;
        fade.m_WaitTime = 1f;
        fade.m_FadeOutTime = 1f;
        BRASANIA_LoadLevel load = logo.AddComponent<BRASANIA_LoadLevel>();
        load.m_LoadTrigger = BRASANIA_LoadLevel.LoadTrigger.start;
        load.m_Delay = 4f;
        load.m_LevelName = "Game";
    }

    static void BuildGame()
    {
        // Managers, the PlayFab one first.
        Obj("PlayfabManager", null).AddComponent<brasaniaPlayfabManager>();
        brasaniaPlayfabPlayer playfabPlayer = Obj("PlayfabPlayer", null).AddComponent<brasaniaPlayfabPlayer>();
        brasaniaPlayfabMatchmaker matchmaker = Obj("PlayfabMatchmaker", null).AddComponent<brasaniaPlayfabMatchmaker>();
        Obj("PlayfabSharedGroup", null).AddComponent<brasaniaPlayfabSharedGroup>();
        Obj("Chartboost", null).AddComponent<brasania_Chartboost>();
        brasania_NP_Social social = Obj("Social", null).AddComponent<brasania_NP_Social>();
        brasania_NP_Billing billing = Obj("Billing", null).AddComponent<brasania_NP_Billing>();
        brasania_NP_Sharing sharing = Obj("Sharing", null).AddComponent<brasania_NP_Sharing>();
        brasania_TimerSystem energy = Obj("TimerSystem", null).AddComponent<brasania_TimerSystem>();
        brasania_EnemySpawner spawner = Obj("EnemySpawner", null).AddComponent<brasania_EnemySpawner>();
        spawner.m_PFB_Enemy = Obj("Enemy", null);
        spawner.m_PFB_Enemy.SetActive(false);
        brasania_PSPool psPool = Obj("PSPool", null).AddComponent<brasania_PSPool>();
        psPool.m_PFB_PS = Obj("Explosion", null);
        psPool.m_PFB_PS.AddComponent<ParticleSystem>();
        psPool.m_PFB_PS.SetActive(false);
        brasania_GameLogic logic = Obj("GameLogic", null).AddComponent<brasania_GameLogic>();
        sharing.m_AppName = GameData.GameName;
        sharing.m_GameLogic = logic;

        // The world.
        MegaShape track = Obj("Track", null).AddComponent<MegaShape>();
        track.curves.Add(new[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 300f) });

        GameObject playerBoat = Obj("PlayerBoat", null);
        playerBoat.tag = "Player";
        brasania_ShiftRacing player = playerBoat.AddComponent<brasania_ShiftRacing>();
        player.m_MPF = Follower(playerBoat, track);
        player.m_Track = track;
        player.m_PS = Obj("PlayerWake", playerBoat);
        Wake(playerBoat, player.m_PS).m_BoatController = player;

        GameObject opponentBoat = Obj("OpponentBoat", null);
        brasania_ShiftRacingAI opponent = opponentBoat.AddComponent<brasania_ShiftRacingAI>();
        opponent.m_MPF = Follower(opponentBoat, track);
        opponent.m_Track = track;
        opponent.m_Boats = Enumerable.Range(0, 21).Select(i => Obj("OpponentModel" + i, opponentBoat)).ToArray();
        foreach (GameObject model in opponent.m_Boats)
        {
            model.SetActive(false);
        }
        Wake(opponentBoat, Obj("OpponentWake", opponentBoat)).m_BoatControllerAi = opponent;

        GameObject cameraTarget = Obj("CameraTarget", null);
        CenterBetween2Points center = cameraTarget.AddComponent<CenterBetween2Points>();
        center.m_Target1 = playerBoat.transform;
        center.m_Target2 = opponentBoat.transform;
        GameObject camera = Obj("Camera", null);
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        follow.target = playerBoat.transform;
        camera.AddComponent<brasania_LookAt>().m_Target = cameraTarget.transform;
        GameObject startPos = Obj("StartPos", null);

        GameObject buoys = Obj("Buoys", null);
        buoys.AddComponent<brasania_iTweenPath>().m_PathPoints = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject buoy = Obj("Buoy" + (i + 1), buoys);
            buoy.transform.position = new Vector3(-5f, 0f, i * 100f);
            return buoy.transform;
        }).ToArray();

        GameObject rescue = Obj("RescueBoat", null);
        brasania_MegaFollow rescueFollow = rescue.AddComponent<brasania_MegaFollow>();
        rescueFollow.m_mpf = Follower(rescue, track);
        rescueFollow.m_mpf.enabled = false;
        rescueFollow.m_Accel = 5f;

        // The screens.
        GameObject canvas = Ui("Canvas", null);
        brasania_Shop shop = canvas.AddComponent<brasania_Shop>();
        brasania_UpgradeWindow upgrades = canvas.AddComponent<brasania_UpgradeWindow>();

        GameObject mainMenu = Panel("MainMenu", canvas, GameState.mainmenu);
        logic.m_txtMainCredits = Label("Credits", mainMenu);
        playfabPlayer.m_txtUserId = Label("UserId", mainMenu);
        energy.m_Bars = new[] { Ui("Energy", mainMenu).AddComponent<Image>() };
        StateButton("Play", mainMenu, GameState.mainmenu_levelselection);
        StateButton("Store", mainMenu, GameState.mainmenu_store);
        Btn("Leaderboard", mainMenu).onClick.AddListener(social.ShowLB);
        Btn("Achievements", mainMenu).onClick.AddListener(social.ShowGoals);
        Btn("ShareApp", mainMenu).onClick.AddListener(sharing.ShareApp);
        Btn("Multiplayer", mainMenu).onClick.AddListener(matchmaker.StartNew);

        GameObject store = Panel("StorePanel", canvas, GameState.mainmenu_store);
        store.GetComponent<RectTransform>().anchoredPosition = new Vector2(800f, 0f);
        Tween(store, UGUI_iTween.TweenProperty.x, new Vector3(0f, 0f, 0f), GameState.mainmenu_store).m_Trigger = UGUI_iTween.TweenTrigger.gamestate;
        Btn("Prev", store).onClick.AddListener(() => shop.ChangeBoat(-1));
        Btn("Next", store).onClick.AddListener(() => shop.ChangeBoat(1));
        shop.m_txtPrice = Label("Price", store);
        Button buyBoat = Btn("BuyBoat", store);
        buyBoat.onClick.AddListener(shop.BuyBoatWithCr);
        shop.m_btnLockTweens = SlideIn(buyBoat.gameObject);
        GameObject logo = Ui("Logo", store);
        logo.AddComponent<Image>();
        shop.m_Logo = SlideIn(logo, GameState.mainmenu_store);
        shop.m_btnPlayTween = SlideIn(StateButton("Go", store, GameState.mainmenu_levelselection).gameObject, GameState.mainmenu_store);
        shop.m_btnTune = SlideIn(StateButton("Tune", store, GameState.mainmenu_upgrades).gameObject, GameState.mainmenu_store);
        billing.m_txtPrices = new Text[4];
        int[] packs = { 1000, 4000, 10000, 30000 };
        for (int i = 0; i < packs.Length; i++)
        {
            int pack = i;
            Button buy = Btn("Buy" + packs[i], store);
            buy.onClick.AddListener(() => billing.BuyProduct(pack));
            billing.m_txtPrices[i] = Label("Price" + packs[i], buy.gameObject);
        }
        StateButton("Back", store, GameState.mainmenu);
        shop.m_Boats = Enumerable.Range(0, GameData.Shop.BOATS.Length)
            .Select(i => new BoatStat { Name = "Boat " + i, BoatGO = Obj("Model" + i, playerBoat) }).ToArray();

        GameObject upgradesPanel = Panel("UpgradesPanel", canvas, GameState.mainmenu_upgrades);
        upgrades.m_imgBarAccel = Ui("AccelBar", upgradesPanel).AddComponent<Image>();
        upgrades.m_btnIncreaseAccel = Btn("AccelUp", upgradesPanel);
        Image[] gearBars = new Image[5];
        Button[] gearUps = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            gearBars[i] = Ui("Gear" + (i + 1) + "Bar", upgradesPanel).AddComponent<Image>();
            gearUps[i] = Btn("Gear" + (i + 1) + "Up", upgradesPanel);
        }
        upgrades.m_imgBarGear1 = gearBars[0];
        upgrades.m_imgBarGear2 = gearBars[1];
        upgrades.m_imgBarGear3 = gearBars[2];
        upgrades.m_imgBarGear4 = gearBars[3];
        upgrades.m_imgBarGear5 = gearBars[4];
        upgrades.m_btnIncreaseGear1 = gearUps[0];
        upgrades.m_btnIncreaseGear2 = gearUps[1];
        upgrades.m_btnIncreaseGear3 = gearUps[2];
        upgrades.m_btnIncreaseGear4 = gearUps[3];
        upgrades.m_btnIncreaseGear5 = gearUps[4];
        StateButton("Back", upgradesPanel, GameState.mainmenu_store);

        GameObject levels = Panel("LevelsPanel", canvas, GameState.mainmenu_levelselection);
        ToggleGroup levelGroup = levels.AddComponent<ToggleGroup>();
        for (int i = 0; i < GameData.PLAYER.Campaign.LEVELS.Length; i++)
        {
            int idx = i;
            GameObject level = Ui("Level" + (i + 1), levels);
            brasania_LevelSelectionbutton button = level.AddComponent<brasania_LevelSelectionbutton>();
            button.m_LevelIdx = i;
            button.m_tgl = level.AddComponent<Toggle>();
            button.m_tgl.group = levelGroup;
            button.m_tgl.onValueChanged.AddListener(on =>
            {
                if (on)
                {
                    logic.LevelChanged(idx);
                }
            });
            button.m_txtBest = Label("Best", level);
            button.m_Lock = Ui("Lock", level);
            button.m_Lock.AddComponent<Image>();
            button.m_Lock.SetActive(i > 0);
            button.m_LevelNumber = Label("Number", level, (i + 1).ToString()).gameObject;
        }
        StateButton("Race", levels, GameState.game_start).onClick.AddListener(() => brasania_TimerSystem.Instance.SubtractFromCurrent(1));

        GameObject hud = Panel("HudPanel", canvas, GameState.game_start, GameState.game_play);
        logic.m_txtCountDown = Label("CountDown", hud);
        player.m_txtRPM = Label("RPM", hud);
        player.m_txtGear = Label("Gear", hud, "GEAR 1");
        logic.m_txtPlayerRaceTime = Label("PlayerTime", hud);
        logic.m_txtOpponentRaceTime = Label("OpponentTime", hud);
        logic.m_txtScore = Label("Score", hud);
        logic.m_NeedlePivot = Ui("Needle", hud).AddComponent<Image>();
        player.m_RPMTrans = logic.m_NeedlePivot.GetComponent<RectTransform>();
        logic.m_imgPlayerBar = Ui("PlayerBar", hud).AddComponent<Image>();
        logic.m_imgOpponentBar = Ui("OpponentBar", hud).AddComponent<Image>();
        GameObject accelerate = Ui("Accelerate", hud);
        accelerate.AddComponent<Image>();
        player.accelerate = accelerate.AddComponent<UIButton>();
        Btn("Shift", hud).onClick.AddListener(() => player.ChangeGears(1));

        GameObject end = Panel("EndPanel", canvas, GameState.game_end);
        logic.m_txtEndHeader = Label("EndHeader", end);
        logic.m_txtEndCredits = Label("EndCredits", end);
        logic.m_txtPlayerRaceTimeEND = Label("PlayerTimeEnd", end);
        logic.m_txtOpponentRaceTimeEND = Label("OpponentTimeEnd", end);
        Btn("ShareScore", end).onClick.AddListener(sharing.ShareScore);
        Btn("Restart", end).onClick.AddListener(logic.Restart);

        logic.m_StartPos = startPos.transform;
        logic.m_PlayerTransform = playerBoat.transform;
        logic.m_SmoothFollow = follow;
        logic.m_PlayerScript = player;
        logic.m_enemyScript = opponent;
    }

    static GameObject Obj(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static GameObject Ui(string name, GameObject parent)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, GameObject parent)
    {
        GameObject go = Ui(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static Button StateButton(string name, GameObject parent, GameState state)
    {
        Button button = Btn(name, parent);
        ChangeGameState change = button.gameObject.AddComponent<ChangeGameState>();
        change.m_Trigger = ChangeGameState.ChangeTrigger.button;
        change.m_GameState = state;
        return button;
    }

    /// <summary>A panel shown in these states only; one state hides it in every other (excludeself).</summary>
    static GameObject Panel(string name, GameObject canvas, params GameState[] states)
    {
        GameObject panel = Ui(name, canvas);
        panel.AddComponent<Image>();
        ToggleOnGameState toggle = panel.AddComponent<ToggleOnGameState>();
        toggle.m_EnableGameStates = states;
        toggle.m_DisableGameStates = states.Length == 1 ? new[] { GameState.excludeself }
            : Enum.GetValues<GameState>().Except(states).Where(s => s != GameState.excludeself).ToArray();
        return panel;
    }

    /// <summary>A tween to the target, run forward by Start in these states and back in any other.</summary>
    static UGUI_iTween Tween(GameObject go, UGUI_iTween.TweenProperty property, Vector3 target, params GameState[] states)
    {
        UGUI_iTween tween = go.AddComponent<UGUI_iTween>();
        tween.m_TweenProperty = property;
        tween.m_TargetPos = target;
        tween.m_GameStates = states;
        return tween;
    }

    /// <summary>A store button that waits below the screen until the shop, or Start in these states, slides it up.</summary>
    static UGUI_iTween SlideIn(GameObject go, params GameState[] states)
    {
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -400f);
        return Tween(go, UGUI_iTween.TweenProperty.y, new Vector3(0f, -150f, 0f), states);
    }

    static MegaPathFollow Follower(GameObject boat, MegaShape track)
    {
        MegaPathFollow follower = boat.AddComponent<MegaPathFollow>();
        follower.path = track;
        return follower;
    }

    static brasania_PowerBoat Wake(GameObject boat, GameObject wake)
    {
        brasania_PowerBoat power = boat.AddComponent<brasania_PowerBoat>();
        power.m_PSystems = new[] { wake.AddComponent<ParticleSystem>() };
        power.m_PSMax = new[] { 100f };
        return power;
    }
}
