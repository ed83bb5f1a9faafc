/*
 * Runs the player's gear-shift racing. During game_start the accelerate button sets the throttle
 * and turns the tachometer needle, and the throttle held when game_play begins sets the launch
 * acceleration. During play, RPM is the path follower's speed divided by the current gear's target
 * speed, and it drives the needle, the text and the acceleration until that speed is reached.
 * ChangeGears moves up a gear and rates the shift against the sweet spot, counting perfect shifts
 * that later pay bonus credits. Race time builds up while the follower moves and has not passed
 * the track length.
 */
using UnityEngine;
using UnityEngine.UI;

public class brasania_ShiftRacing : MonoBehaviour 
{
	public UIButton accelerate;
	public RectTransform m_RPMTrans;
	public MegaPathFollow m_MPF;
	/// <summary>
	/// Target speed for each gear, indexed by m_CurrentGear. It is replaced by the selected boat's
	/// gear list on entering level selection.
	/// </summary>
	public int[] m_Speeds = new int[] {40, 70, 100 , 130, 170};
    public Vector3 m_Rot;
    public int m_CurrentGear;
	public float m_TargetSpeed;
	public float m_RPM;
    public float m_BaseAccel = 10f;
    public float m_Accel = 10f;
	/// <summary>
	/// With the defaults, 0.8 plus or minus 0.1, a throttle from 0.7 to 0.9 counts as perfect and
	/// turns the RPM text green.
	/// </summary>
	public float m_SweetSpot = 0.8f;
	public float m_SweetSpotVar = 0.1f;
	public float m_Throttle;
	public float m_MaxNeedleAngle = -180f;
	public float m_RaceTime;
	public MegaShape m_Track;
	public GameObject m_PS;
	public Text m_txtRPM;
    public Text m_txtGear;
    Color m_txtRPMStartColor;
    public int m_PerfectShifts;

    void Start()
    {
        togglePs(false);
        Debug.Log("Track Distance " + m_Track.GetCurveLength(0));
    }

	// Use this for initialization
	void Awake () 
    {
        GM.EM.OnChangedGameState += HandleOnChangedGameState;
        m_txtRPMStartColor = m_txtRPM.color;
    }

    void OnDestroy()
    {
        GM.EM.OnChangedGameState -= HandleOnChangedGameState;
    }

    void setActiveBoat()
    {

    }

    void togglePs(bool _val)
    {
        if (m_PS != null)
        {
            m_PS.SetActive(_val);
        }
    }

    void HandleOnChangedGameState(GameState _newState)
    {
        switch (_newState)
        {
            case GameState.mainmenu_levelselection:
                m_BaseAccel = GameData.Shop.BOATS[GameData.Shop.BoatIdx].BaseAccel;
                m_Speeds = GameData.Shop.BOATS[GameData.Shop.BoatIdx].Gears;
                break;
            case GameState.game_play:
                togglePs(true);
                m_TargetSpeed = m_Speeds[m_CurrentGear];
                setAccel(m_Throttle);
                break;
        }
    }
    /// <summary>
    /// Acceleration drops by how far val lies outside the sweet-spot band. For example, val 0.5
    /// gives |0.5 − 0.8| − 0.1 = 0.2, so m_Accel = base − 0.2; inside the band m_Accel equals
    /// m_BaseAccel.
    /// </summary>
    void setAccel(float val)
    {
        // The perfect-shift test reads m_Throttle, not val. When called from ChangeGears,
        // m_Throttle holds the clamped RPM from the last Update.
        if (m_Throttle >= m_SweetSpot - m_SweetSpotVar && m_Throttle <= m_SweetSpot + m_SweetSpotVar)
        {
            m_PerfectShifts++;
        }

        float var = Mathf.Abs(val - m_SweetSpot);
        var = var - m_SweetSpotVar;
		if (var < 0) 
		{
			var = 0;	
		}

        m_Accel = m_BaseAccel - var;

        Debug.Log("THROTTLE VAR " + var);
    }

    public void ChangeGears(int val)
    {
        // A shift is taken only below the last gear, so with a step of 1 the index stays within
        // m_Speeds.
        if (m_CurrentGear < m_Speeds.Length - 1)
        {
            m_CurrentGear += val;
            m_txtGear.text = string.Format("GEAR {0}", m_CurrentGear + 1);
            setAccel(m_RPM);
        }
    }

    void Update() 
    {
		if (accelerate == null) 
		{
			return;	
		}

		if (m_RPMTrans == null) 
		{
			return;	
		}

        if (GM.GAMESTATE_CURRENT == GameState.game_start)
        {
            // Throttle is clamped to 0.1..1, so the needle never rests at zero. The needle angle
            // is throttle times m_MaxNeedleAngle, e.g. 0.5 × −180 = −90 degrees.
            m_Throttle = Mathf.Clamp(accelerate.inputValue, 0.1f, 1f);
            m_Rot.z = m_Throttle * m_MaxNeedleAngle;
            m_RPMTrans.eulerAngles = m_Rot;
            m_txtRPM.text = string.Format("{0:0}", m_Throttle * 10000);


            if (m_Throttle >= m_SweetSpot - m_SweetSpotVar && m_Throttle <= m_SweetSpot + m_SweetSpotVar)
            {
                m_txtRPM.color = Color.green;
            }
            else
            {
                m_txtRPM.color = m_txtRPMStartColor;
            }
        }
        else if (GM.GAMESTATE_CURRENT == GameState.game_play)
        {
            m_txtRPM.color = m_txtRPMStartColor;
            m_TargetSpeed = m_Speeds[m_CurrentGear];
            // Speed 35 in a gear targeting 70 gives RPM 0.5, displayed as 5000.
            m_RPM = m_MPF.speed / m_TargetSpeed; //0.1 to 1.0
            m_Throttle = Mathf.Clamp(m_RPM, 0.1f, 1f);
            m_txtRPM.text = string.Format("{0:0}", m_Throttle * 10000);

            if (m_Throttle >= m_SweetSpot - m_SweetSpotVar && m_Throttle <= m_SweetSpot + m_SweetSpotVar)
            {
                m_txtRPM.color = Color.green;
            }
            else
            {
                m_txtRPM.color = m_txtRPMStartColor;
            }


            m_Rot.z = m_Throttle * m_MaxNeedleAngle;
            m_RPMTrans.eulerAngles = m_Rot;

            if (m_MPF.speed <= m_TargetSpeed)
            {
                m_MPF.speed += m_Accel * Time.deltaTime;
            }
        }

        // Time counts only while moving and until the distance passes the length of curve 0, the
        // same finish line checkBothEnd uses.
        if (m_MPF.speed > 0 && m_MPF.distance <= m_Track.GetCurveLength(0))
        {
            m_RaceTime += Time.deltaTime;
        }
	}
}
