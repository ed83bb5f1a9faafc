/*
 * Moves a path follower toward a random target speed once the race begins. Entering game_play
 * picks a speed between the minimum and the maximum and enables the follower. Update then adds
 * acceleration each frame until the follower's speed passes the target.
 */
using UnityEngine;

public class brasania_MegaFollow : MonoBehaviour
{
    public float m_TargetSpeed;
    public MegaPathFollow m_mpf;
    public float m_MaxSpeed = 20f;
    public float m_MinSpeed = 10f;
    public float m_Accel = 0.01f;

    void Awake()
    {
        GM.EM.OnChangedGameState += HandleOnChangedGameState;
    }

    void OnDestroy()
    {
        GM.EM.OnChangedGameState -= HandleOnChangedGameState;
    }

    void HandleOnChangedGameState(GameState _newState)
    {
        switch (_newState)
        {
            case GameState.game_play:
                startrace();
                break;
        }
    }

    void startrace()
    {
        if (m_mpf != null)
        {
            // Float Random.Range includes both ends, so the default target lies from 10 to 20.
            m_TargetSpeed = Random.Range(m_MinSpeed, m_MaxSpeed);
            m_mpf.enabled = true;
        }
    }

    void Update()
    {
        if (m_mpf.enabled == false)
        {
            return;
        }

        // Speed rises by m_Accel per second while at or below the target, so it can end slightly
        // above it.
        if (m_mpf.speed <= m_TargetSpeed)
        {
            m_mpf.speed += m_Accel * Time.deltaTime;
        }
    }
}
