/*
 * Sends one fixed game state, m_GameState, to GM.EM.Do_ChangeGameState when the chosen trigger
 * fires: a click on a Button on the same object, Start, a timed Invoke, or a collider tagged
 * "Player" entering or leaving. Start sets up the trigger and then sets m_Started, which OnEnable
 * checks so that the start and delay triggers fire again on each later re-enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeGameState : MonoBehaviour
{
    public enum ChangeTrigger
    {
        none,
        button,
        start,
        delay,
        ontriggerenter,
        ontriggerexit
    }
				public ChangeTrigger m_Trigger;
				public GameState m_GameState;
				public float m_ChangeStateDelay;
				bool m_Started;

    // Use this for initialization
    void Start()
    {
        switch (m_Trigger)
        {
            case ChangeTrigger.none:
                break;
            case ChangeTrigger.button:
                // The listener is added only here, once; OnEnable skips the button case, so
                // re-enabling the object adds no second listener. If the object has no Button,
                // this trigger does nothing.
                Button btn = gameObject.GetComponent<Button>();
                if (btn != null)
                {
                    btn.onClick.AddListener(ChangeState);
                }
                break;
            case ChangeTrigger.start:
                ChangeState();
                break;
            case ChangeTrigger.delay:
                Debug.Log("Delayed changed to " + m_GameState + " after " + m_ChangeStateDelay);
                // Invoke finds ChangeState by its name string, so renaming that method stops
                // delayed changes without any compile error.
                Invoke("ChangeState", m_ChangeStateDelay);
                break;
            default:
                break;
        }
        m_Started = true;
    }

    /// <summary>
    /// OnEnable runs before Start, so on first activation the start and delay triggers are left to
    /// Start. Later re-enables fire only here.
    /// </summary>
    void OnEnable()
    {
        if (!m_Started)
        {
            return;
        }
        switch (m_Trigger)
        {
            case ChangeTrigger.none:
                break;
            case ChangeTrigger.button:
                break;
            case ChangeTrigger.start:
                ChangeState();
                break;
            case ChangeTrigger.delay:
                Debug.Log("Delayed changed to " + m_GameState + " after " + m_ChangeStateDelay);
                Invoke("ChangeState", m_ChangeStateDelay);
                break;
            default:
                break;
        }
    }

    public void ChangeState()
    {
        Debug.Log("Change state to "+m_GameState);
        GM.EM.Do_ChangeGameState(m_GameState);
    }

    void OnTriggerEnter(Collider _col)
    {
        if (m_Trigger == ChangeTrigger.ontriggerenter)
        {
            // The tag test is exact and case-sensitive, and the trigger handlers call GM.EM
            // directly, so ChangeState's log line is not written for them.
            if (_col.tag.Equals("Player"))
            {
                GM.EM.Do_ChangeGameState(m_GameState);
            }
        }
    }

    void OnTriggerExit(Collider _col)
    {
        if (m_Trigger == ChangeTrigger.ontriggerexit)
        {
            Debug.Log((this.transform.parent != null ? this.transform.parent.name : this.name) +" exit "+_col.name);
            if (_col.tag.Equals("Player"))
            {
                GM.EM.Do_ChangeGameState(m_GameState);
            }
        }
    }

}
