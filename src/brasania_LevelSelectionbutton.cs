/*
 * Shows one level's entry on the level-selection screen. Its toggle is on when it is the current
 * level, its label shows the stored best time, and it unlocks only once the previous level has at
 * least one win. It refreshes on Start and whenever the state becomes mainmenu_levelselection, so
 * results from a finished race appear on return to the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class brasania_LevelSelectionbutton : MonoBehaviour
{
    /// <summary>
    /// Used directly as an index into GameData.PLAYER.Campaign.LEVELS, and the range keeps it to
    /// twenty levels.
    /// </summary>
    [Range(0, 19)]
    public int m_LevelIdx;
    public Toggle m_tgl;
    public Text m_txtBest;
    public GameObject m_Lock;
    public GameObject m_LevelNumber;
    void OnDestroy()
    {
        GM.EM.OnChangedGameState -= HandleOnChangedGameState;
    }

    void Awake()
    {
        GM.EM.OnChangedGameState += HandleOnChangedGameState;
    }

    void Start()
    {
        checkData();
    }

    void HandleOnChangedGameState(GameState _newState)
    {
        if (_newState == GameState.mainmenu_levelselection)
        {
            checkData();
        }
    }

    void checkData()
    {
        if (m_tgl != null)
        {
            if (m_LevelIdx == GameData.PLAYER.Campaign.m_CurrentLevelIdx)
            {
                m_tgl.isOn = true;
            }
            else
            {
                m_tgl.isOn = false;
            }
        }

        if (m_txtBest != null)
        {
            // A level never finished shows 0.000 because its stored score is 0.
            m_txtBest.text = string.Format("{0:0.000}", GameData.PLAYER.Campaign.LEVELS[m_LevelIdx].Score);
        }

        // Level 0 has no predecessor and skips this block, so its lock and number objects keep
        // their scene settings.
        if (m_LevelIdx > 0)
        {
            Debug.Log("this is LEVEL " + m_LevelIdx + " check " + GameData.PLAYER.Campaign.LEVELS[m_LevelIdx - 1].Score);
            // DidWin counts wins on the previous level. Any win unlocks this entry: its number
            // shows, the lock hides and the toggle becomes selectable.
            if (GameData.PLAYER.Campaign.LEVELS[m_LevelIdx-1].DidWin > 0)
            {

                if (m_LevelNumber != null)
                {
                    m_LevelNumber.SetActive(true);
                }

                if (m_Lock != null)
                {
                    m_Lock.SetActive(false);
                }

                if (m_tgl != null)
                {
                    m_tgl.interactable = true;
                }
            }
            else
            {
                if (m_Lock != null)
                {
                    m_Lock.SetActive(true);
                }

                if (m_LevelNumber != null)
                {
                    m_LevelNumber.SetActive(false);
                }

                if (m_tgl != null)
                {
                    m_tgl.interactable = false;
                }
            }
        }
    }
}
