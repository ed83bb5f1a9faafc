/*
 * Each frame, scales every boat particle system's emission rate by a boat controller's throttle,
 * using the maximum stored at the same index in m_PSMax.
 */
using UnityEngine;

public class brasania_PowerBoat : MonoBehaviour
{
    public brasania_ShiftRacing m_BoatController;
    public brasania_ShiftRacingAI m_BoatControllerAi;
    public AudioSource m_Source;
    public ParticleSystem[] m_PSystems;
    public float[] m_PSMax;
    public float m_MaxVol= 30f;

    // Update is called once per frame
    void Update()
    {
        if (m_BoatController != null)
        {
            for (int i =0; i < m_PSystems.Length; i++)
            {
                // A throttle of 0.5 with a maximum of 40 gives 20 particles per second. The
                // throttle's clamp at 0.1 keeps at least a tenth of the maximum.
                m_PSystems[i].emissionRate = (m_BoatController.m_Throttle * m_PSMax[i]);
            }
        }

        // When both controllers are set, the AI's throttle is written second and decides the rate
        // for that frame.
        if (m_BoatControllerAi != null)
        {
            for (int i = 0; i < m_PSystems.Length; i++)
            {
                m_PSystems[i].emissionRate = (m_BoatControllerAi.m_Throttle * m_PSMax[i]);
            }
        }
    }
}
