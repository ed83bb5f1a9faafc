/*
 * Drives an AI boat along a path by simulating gear shifts. On game_start it activates the level's
 * boat and loads its gear top speeds and base acceleration; during game_play each frame RPM is the
 * follower's speed over the current gear's top speed, the gear goes up once RPM passes the sweet
 * spot, and speed rises by an acceleration that shrinks away from the sweet spot. Race time
 * accumulates while the follower moves and is within the track length.
 */
using UnityEngine;

public class brasania_ShiftRacingAI : MonoBehaviour
{
	public MegaPathFollow m_MPF;
	
	public int m_CurrentGear = 0;
	public float m_TargetSpeed = 0f;
	public float m_RPM = 0f;
	public float m_Speed = 0f;
	public float m_Throttle = 0f;
	public float m_RaceTime = 0f;
	public float [] m_Speeds = { 40, 70, 100, 130, 170 };
	public float m_BaseAccel = 10f;
	public float m_Accel = 10f;
	public float m_MaxRPM = 9000f;
	public float m_SweetSpot = 0.8f;
	public float m_SweetSpotVar = 0.1f;
	public MegaShape m_Track;
	public GameObject [] m_Boats;

	void OnDestroy()
	{
		GM.EM.OnChangedGameState -= HandleOnChangedGameState;
	}
	
	void Awake()
	{
		GM.EM.OnChangedGameState += HandleOnChangedGameState;
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Track Distance " + m_Track.GetCurveLength(0));
	}
	
	void HandleOnChangedGameState(GameState _newState)
	{
		switch(_newState)
		{
		case GameState.game_start:
			m_Boats[GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].BoatIdx].SetActive(true);
			m_Speeds = GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].Gears;
			m_BaseAccel = GameData.PLAYER.Campaign.LEVELS[GameData.PLAYER.Campaign.m_CurrentLevelIdx].BaseAccel;
			break;
		case GameState.game_play:
			m_TargetSpeed = m_Speeds[m_CurrentGear];
			setAccel(m_Throttle);
			break;
			
		}
	}

	void setAccel(float val)
	{
		// Acceleration drops by how far the value lies outside the sweet-spot band: with sweet
		// spot 0.8, tolerance 0.1 and base 10, a value of 0.5 gives 10 - 0.2 = 9.8, while anything
		// from 0.7 to 0.9 keeps the full 10.
		float dist = Mathf.Abs( val - m_SweetSpot );
		dist-=m_SweetSpotVar;
		
		if(dist < 0)
		{
			dist = 0;
		}
		
		m_Accel = m_BaseAccel - dist;
	}

	public void ChangeGears(int val)
	{
		m_CurrentGear+=val;
		
		if(m_CurrentGear >= m_Speeds.Length)
		{
			m_CurrentGear = m_Speeds.Length-1;
		}
		
		setAccel(m_RPM);
	}

	// Update is called once per frame
	void Update ()
	{
		if(GM.GAMESTATE_CURRENT == GameState.game_start)
		{
			m_Throttle = Random.Range(0.1f, 1f);
		}
		else if(GM.GAMESTATE_CURRENT == GameState.game_play)
		{
			m_TargetSpeed = m_Speeds[m_CurrentGear];
			
			//Where current top speed is 
			m_RPM = m_MPF.speed / m_TargetSpeed;
			
			if(m_RPM > m_SweetSpot)
			{
				ChangeGears(1);
			}
			
			
			//Decide temporary throttle based on Where they are
			m_Throttle = Mathf.Clamp(m_RPM, 0.1f, 1f);
			
			if(m_MPF.speed <= m_TargetSpeed)
			{
				m_MPF.speed += m_Accel * Time.deltaTime; 
			}
		}
		
		if(m_MPF.speed > 0 && m_MPF.distance <= m_Track.GetCurveLength(0))
		{
			m_RaceTime+=Time.deltaTime;
		}

	}
}
