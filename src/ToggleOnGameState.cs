/*
 * Shows or hides m_Target, which defaults to this component's own object, whenever GM.EM reports a
 * state change. Awake subscribes and applies GAMESTATE_CURRENT at once, and OnDestroy
 * unsubscribes. A match in the enable list returns before the disable list is checked.
 */
using UnityEngine;

public class ToggleOnGameState : MonoBehaviour
{
    public GameState[] m_EnableGameStates;
    public GameState[] m_DisableGameStates;

    public GameObject m_Target;

    void Awake()
    {
        GM.EM.OnChangedGameState += EM_OnChangedGameState;

        if (m_Target == null)
        {
            m_Target = this.gameObject;
        }

        EM_OnChangedGameState(GM.GAMESTATE_CURRENT);
    }

    void OnDestroy()
    {
        GM.EM.OnChangedGameState -= EM_OnChangedGameState;
    }

    void EM_OnChangedGameState(GameState _newState)
    {
        if (m_Target == null)
        {
            return;
        }

        for (int i = 0; i < m_EnableGameStates.Length; i++)
        {
            if (m_EnableGameStates[i] == _newState)
            {
                m_Target.SetActive(true);
                return;
            }
        }

        // This is the excludeself case. When the disable list is exactly {excludeself} and there
        // is exactly one enable state, any other state hides the target. For example, with enable
        // {mainmenu}, every state other than mainmenu hides it.
        if(m_DisableGameStates.Length==1 && m_DisableGameStates[0] == GameState.excludeself && m_EnableGameStates.Length == 1 &&m_EnableGameStates[0]!=_newState)
        {
            m_Target.SetActive(false);
        }

        for (int i = 0; i < m_DisableGameStates.Length; i++)
        {
            if (m_DisableGameStates[i] == _newState)
            {
                m_Target.SetActive(false);
                return;
            }
        }
    }

}
