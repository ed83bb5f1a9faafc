/*
 * Slides a UI element along x or y with iTween: forward to m_TargetPos, or back to the
 * anchoredPosition captured in Awake. With the gamestate trigger it listens to GM.EM, tweening
 * forward when the new state is in m_GameStates and back otherwise. With the start trigger it
 * tweens forward once in Start. iTween.ValueTo interpolates a single float and, at each step,
 * calls onUpdate by name, which writes the value into one axis.
 */
using UnityEngine;
using System.Collections;

public class UGUI_iTween : MonoBehaviour
{
    public enum TweenProperty
    {
        none,
        x,
        y,
        scale,
        opacity,
        position
    }

    public enum TweenTrigger
    {
        none,
        start,
        gamestate
    }

    public TweenProperty m_TweenProperty;
    public iTween.EaseType m_EaseType;
    public TweenTrigger m_Trigger;
    public GameState[] m_GameStates;

    public float m_Duration = 0.25f;
    public Vector3 m_TargetPos;

    private RectTransform m_RectTrans;
    private Vector2 m_StartPos;

    void Awake()
    {
        m_RectTrans = gameObject.GetComponent<RectTransform>();
        // Without a RectTransform, the component disables itself and returns before subscribing or
        // setting m_StartPos.
        if (m_RectTrans == null)
        {
            this.enabled = false;
            return;
        }

        if (m_Trigger == TweenTrigger.gamestate)
        {
            // Only this trigger subscribes here, but OnDestroy removes the handler in every case.
            // Removing a handler that was never added leaves the event unchanged.
            GM.EM.OnChangedGameState += EM_OnChangedGameState;
        }

        // Captured here, before any tween runs, so every reverse tween returns the element to its
        // layout position.
        m_StartPos = m_RectTrans.anchoredPosition;
    }

    void OnDestroy()
    {
        GM.EM.OnChangedGameState -= EM_OnChangedGameState;
    }

    void EM_OnChangedGameState(GameState _newState)
    {
        for (int i = 0; i < m_GameStates.Length; i++)
        {
            if (m_GameStates[i] == _newState)
            {
                doForwardTween();
                return;
            }
        }

        doReverseTween();
    }

    // Use this for initialization
    void Start()
    {
        // This runs for every trigger type but start, which only tweens forward below. A panel whose
        // current state is in m_GameStates moves to m_TargetPos, otherwise it moves back to m_StartPos.
        if (m_Trigger != TweenTrigger.start)
        {
            EM_OnChangedGameState(GM.GAMESTATE_CURRENT);
        }

        switch (m_Trigger)
        {
            case TweenTrigger.none:
                break;
            case TweenTrigger.start:
                doForwardTween();
                break;
            default:
                break;
        }
    }

    public void doForwardTween()
    {
        if (m_RectTrans == null)
        {
            return;
        }

        Hashtable ht = new Hashtable();
        ht.Add("time", m_Duration);
        // This value is a method name and must match onUpdate's name for the tween to move
        // anything.
        ht.Add("onupdate", "onUpdate");
        ht.Add("easetype", m_EaseType);

        switch (m_TweenProperty)
        {
            case TweenProperty.none:
                break;
            case TweenProperty.opacity:
                break;
            case TweenProperty.scale:
                break;
            case TweenProperty.x:
                // "from" is the current position, not m_StartPos, so a tween started part-way
                // through continues from wherever the element is. For example, with x at 40,
                // m_TargetPos.x at 300 and a duration of 0.25, x moves from 40 to 300 in a quarter
                // second.
                ht.Add("from", m_RectTrans.anchoredPosition.x);
                ht.Add("to", m_TargetPos.x);
                break;
            case TweenProperty.y:
                ht.Add("from", m_RectTrans.anchoredPosition.y);
                ht.Add("to", m_TargetPos.y);
                break;
            default:
                break;
        }

        iTween.ValueTo(this.gameObject, ht);
    }

    public void doReverseTween()
    {
        if (m_RectTrans == null)
        {
            return;
        }

        Hashtable ht = new Hashtable();
        ht.Add("time", m_Duration);
        // No easetype is added here, so the reverse tween uses iTween's default ease rather than
        // m_EaseType.
        ht.Add("onupdate", "onUpdate");

        switch (m_TweenProperty)
        {
            case TweenProperty.none:
                break;
            case TweenProperty.opacity:
                break;
            case TweenProperty.scale:
                break;
            case TweenProperty.x:
                ht.Add("from", m_RectTrans.anchoredPosition.x);
                ht.Add("to", m_StartPos.x);
                break;
            case TweenProperty.y:
                ht.Add("from", m_RectTrans.anchoredPosition.y);
                ht.Add("to", m_StartPos.y);
                break;
            default:
                break;
        }

        iTween.ValueTo(this.gameObject, ht);
    }

    public void Shake()
    {
        // Shakes the object by up to 5 units on each axis for half a second.
        iTween.ShakePosition(this.gameObject, Vector3.one * 5f, .5f);
    }

    void onUpdate(float _value)
    {
        // Starts from the current position so the axis not being tweened keeps its value; any
        // other property setting leaves the position unchanged.
        Vector2 vPos = m_RectTrans.anchoredPosition;
        switch (m_TweenProperty)
        {
            case TweenProperty.x:
                vPos.x = _value;
                break;
            case TweenProperty.y:
                vPos.y = _value;
                break;
            default:
                break;
        }

        m_RectTrans.anchoredPosition = vPos;
    }
}
