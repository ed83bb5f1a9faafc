/*
 * Runs one race from the menu through countdown, play and results, reacting to game-state changes
 * raised through GM.EM.OnChangedGameState. Entering game_start runs a three-second countdown that
 * switches to game_play. Entering game_play starts a per-frame watcher that waits until both
 * player and opponent pass their track length, then moves to game_end, keeps the best time, awards
 * credits and fills the result texts. Update mirrors race times, progress bars and the credit
 * total every frame, and reset puts the player at the start and returns to the main menu. Level,
 * shop and currency data live in the shared GameData store.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class brasania_GameLogic : MonoBehaviour
{

    public Text m_txtScore;
    public Text m_txtMainCredits;
    public Text m_txtEndOfLevel;
    public int m_CurrentScore;
    public Transform m_StartPos;
    public Transform m_PlayerTransform;
    public Image m_NeedlePivot;
    public SmoothFollow m_SmoothFollow;
    public Text m_txtPlayerRaceTime;
    public Text m_txtOpponentRaceTime;
    public Image m_imgPlayerBar;
    public Image m_imgOpponentBar;
    public Text m_txtPlayerRaceTimeEND;
    public Text m_txtOpponentRaceTimeEND;
    public Text m_txtEndCredits;
    public float m_CurrentSpeed;
    public Text m_txtCountDown;
    public Text m_txtEndHeader;
    /// <summary>
    /// Credit total last shown. Update compares it with GameData.Currencies.Credits and refreshes
    /// the label only when the value differs.
    /// </summary>
    int m_PreCredits;

    public brasania_ShiftRacing m_PlayerScript;
    public brasania_ShiftRacingAI m_enemyScript;

    public void Restart()
    {
        // Reloads the current scene by name. Awake and Start run again, so reset sends the game
        // back to the main menu.
        Application.LoadLevel(Application.loadedLevelName);
    }

    void OnDisable()
    {
        // Pairs with the subscription in Awake, so a disabled instance no longer receives state
        // changes.
        GM.EM.OnChangedGameState -= HandleOnChangedGameState;
    }

    void Awake()
    {
        GM.EM.OnChangedGameState += HandleOnChangedGameState;
    }

    void HandleOnChangedGameState(GameState _newState)
    {
        // Syncing here means the next Update sees no change unless credits move after this state
        // change; the mainmenu case refreshes the label itself.
        m_PreCredits = GameData.Currencies.Credits;
        switch (_newState)
        {
            case GameState.mainmenu:
                // A value of 1 shows an interstitial ad. The billing script sets it to 0 after any
                // successful purchase.
                if (GameData.Shop.ShowAds == 1)
                {
                    brasania_Chartboost.Instance.ShowInterstitial();
                }
                updateCredits();
                break;
            case GameState.game_end:
                m_SmoothFollow.enabled = false;
                break;
            case GameState.game_start:
                m_SmoothFollow.enabled = true;
                StartCoroutine(countDown());
                break;
            case GameState.game_play:
                StartCoroutine(checkBothEnd());
                break;
        }

        if (_newState == GameState.game_fail)
        {
            // A failed run shows the ad after 0.75 seconds. Invoke finds showInter by its name
            // string, so renaming that method stops the ad.
            Invoke("showInter", 0.75f);
        }
    }

    /// <summary>
    /// Coroutine checked at the end of each frame. The loop continues while either racer's distance
    /// is still at or below the length of track curve 0.
    /// </summary>
    System.Collections.IEnumerator checkBothEnd()
    {
        while (m_enemyScript.m_MPF.distance <= m_enemyScript.m_Track.GetCurveLength(0) || m_PlayerScript.m_MPF.distance <= m_PlayerScript.m_Track.GetCurveLength(0))
        {
            // Once the player has passed the finish, the camera follow is switched off while the
            // opponent keeps running.
            if (m_PlayerScript.m_MPF.distance > m_PlayerScript.m_Track.GetCurveLength(0))
            {
                m_SmoothFollow.enabled = false;
            }
            yield return new WaitForEndOfFrame();
        }
        GM.EM.Do_ChangeGameState(GameState.game_end);

        // A stored score of 0 means no time has been recorded yet. Otherwise only a lower race
        // time replaces it, so the level keeps its fastest time.
        if (GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].Score == 0f)
        {
            GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].Score = m_PlayerScript.m_RaceTime;
        }
        else if (m_PlayerScript.m_RaceTime < GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].Score)
        {
            GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].Score = m_PlayerScript.m_RaceTime;
        }

        int creditsgained = 0;

        // Holds the final race time in seconds. The sharing script puts this value into its
        // challenge message.
        m_CurrentSpeed = m_PlayerScript.m_RaceTime;
        brasania_NP_Social.Instance.UpdateLb(m_CurrentSpeed);

        if (m_PlayerScript.m_RaceTime < m_enemyScript.m_RaceTime)
        {
            // A win pays 100 plus 100 per perfect shift, so 3 perfect shifts give 400. A tie or
            // loss pays a flat 50.
            creditsgained = 100 + (m_PlayerScript.m_PerfectShifts * 100);
            GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].DidWin = GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].DidWin + 1;
            // Passes the one-based level number. The social script reports achievements only for
            // levels 1, 5, 10, 15 and 20.
            brasania_NP_Social.Instance.UnlockAchievement(GameData.PLAYER.Campaign.m_CurrentLevelIdx + 1);
            m_txtEndHeader.text = "YOU WON";
        }
        else
        {
            creditsgained = 50;
            m_txtEndHeader.text = "YOU LOST";
        }
        m_txtEndCredits.text = "+" + creditsgained.ToString();

        GameData.Currencies.Credits += creditsgained;
        
        if (m_txtPlayerRaceTimeEND != null)
        {
            m_txtPlayerRaceTimeEND.text = string.Format("{0:0.000}", m_PlayerScript.m_RaceTime);
        }

        if (m_txtOpponentRaceTimeEND != null)
        {
            m_txtOpponentRaceTimeEND.text = string.Format("{0:0.000}", m_enemyScript.m_RaceTime);
        }
    }

    System.Collections.IEnumerator countDown()
    {
        // Shows 3, 2 and 1 one second apart, then switches to game_play after the last wait, about
        // three seconds in total.
        int timer = 3;
        while (timer > 0)
        {
            m_txtCountDown.text = timer.ToString();
            timer = timer - 1;
            yield return new WaitForSeconds(1f);
        }

        GM.EM.Do_ChangeGameState(GameState.game_play);
    }

    void updateCredits()
    {
        if (m_txtMainCredits != null)
        {
            m_txtMainCredits.text = string.Format("{0} Cr", GameData.Currencies.Credits);
        }
    }

    void showInter()
    {
        brasania_Chartboost.Instance.ShowInterstitial();
    }

    /// <summary>
    /// Adds one to the score and refreshes its label.
    /// </summary>
    void HandleOnZombieKilled()
    {
        m_CurrentScore += 1;
        setScoreText();
    }

    void Start()
    {
        reset();
    }

    void Update()
    {
        if (m_PreCredits != GameData.Currencies.Credits)
        {
            m_PreCredits = GameData.Currencies.Credits;
            updateCredits(); 
        }

        if (m_PlayerScript != null)
        {
            if (m_txtPlayerRaceTime != null)
            {
                m_txtPlayerRaceTime.text = string.Format("{0:0.000}", m_PlayerScript.m_RaceTime);
            }

            if (m_imgPlayerBar != null)
            {
                // Bar fill is distance divided by the length of curve 0, clamped to 0..1 so
                // running past the finish still shows a full bar.
                m_imgPlayerBar.fillAmount = Mathf.Clamp((m_PlayerScript.m_MPF.distance / m_PlayerScript.m_Track.GetCurveLength(0)), 0f,1f);
            }
        }

        if (m_enemyScript != null && m_txtOpponentRaceTime != null)
        {
            m_txtOpponentRaceTime.text = string.Format("{0:0.000}", m_enemyScript.m_RaceTime);
        }

        if (m_enemyScript != null && m_imgOpponentBar != null)
        {
            m_imgOpponentBar.fillAmount = Mathf.Clamp((m_enemyScript.m_MPF.distance / m_enemyScript.m_Track.GetCurveLength(0)), 0f,1f);
        }
    }

    /// <summary>
    /// Called from Start. It moves the player to the start transform, switches to mainmenu (which
    /// triggers the handlers above) and clears the score.
    /// </summary>
    public void reset()
    {
        m_PlayerTransform.position = m_StartPos.position;
        GM.EM.Do_ChangeGameState(GameState.mainmenu);
        m_CurrentScore = 0;
        setScoreText();
    }

    void setScoreText()
    {
        if (m_txtScore != null)
        {
            m_txtScore.text = m_CurrentScore.ToString();
        }
    }

    /// <summary>
    /// Stores the selected level index. checkBothEnd reads and writes that level's score and win
    /// count through this index.
    /// </summary>
    public void LevelChanged(int _idx)
    {
        GameData.PLAYER.Campaign.m_CurrentLevelIdx = _idx;
    }
}
