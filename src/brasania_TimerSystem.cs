/*
 * Energy meter that refills one unit per interval, persisted in PlayerPrefs so regeneration
 * continues across sessions. Start loads the current value, defaulting to full, and the next regen
 * timestamp, then polls regen every second; while below max and once Unix time reaches that
 * timestamp, the timestamp advances one interval and a unit is added. Spending from a full meter
 * starts the clock at now plus one interval. Every change redraws all bars to the current/max
 * fraction.
 */
using UnityEngine;

using UnityEngine.UI;

public class brasania_TimerSystem : MonoBehaviour
{
	static brasania_TimerSystem m_Instance;
	public static brasania_TimerSystem Instance
	{
		get{ return m_Instance; }
	}
	
	public int m_MaxValue = 5;
	public int m_CurrentValue = 5;
	public int m_NextRegen = 0;
	public int m_RegenInterval = 1800; //30 minutes
	public Image [] m_Bars;
	
	public string m_PP_CurrentKey = "brasania_mathbrain_energy";
	public string m_PP_NextKey = "brasania_mathbrain_energy_next";
	public bool m_ClearPP = false;

	// Use this for initialization
	void Awake ()
	{
		m_Instance = this;
		
		if(m_ClearPP)
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
	}

	// Use this for initialization
	void Start ()
	{
		m_CurrentValue = PlayerPrefs.GetInt(m_PP_CurrentKey, m_MaxValue);
		m_NextRegen = PlayerPrefs.GetInt(m_PP_NextKey, 0);
		updateBars();
		
		InvokeRepeating("regen", 1f, 1f); //Lets have this check every second 
	}

	void updateBars()
	{
		float fillAmt = (m_CurrentValue * 1f / m_MaxValue * 1f);

		for(int i=0; i < m_Bars.Length; i++)
		{
			m_Bars[i].fillAmount = fillAmt;
		}
	}

	//regen
	void regen ()
	{
		int currentTimestamp = getUnixTimestamp();
		
		if(m_CurrentValue < m_MaxValue && currentTimestamp >= m_NextRegen)
		{
			// Advancing from the stored timestamp rather than from now lets time away catch up:
			// with an 1800 s interval and the timestamp 4000 s in the past, the checks against T,
			// T+1800 and T+3600 all pass, so three one-second polls each add a unit.
			m_NextRegen+= m_RegenInterval;
			PlayerPrefs.SetInt(m_PP_NextKey, m_NextRegen);
			AddToCurrent(1);
		}
		
		GetTimeRemaining();
	}
	
	//Get time Remaining
	public void GetTimeRemaining()
	{
		Debug.Log( Mathf.Max(0, m_NextRegen - getUnixTimestamp()) );
	}

	//AddToCurrent
	public void AddToCurrent(int _val)
	{
		if(m_CurrentValue < m_MaxValue)
		{
			m_CurrentValue = System.Math.Min(m_CurrentValue + _val, m_MaxValue);
			PlayerPrefs.SetInt(m_PP_CurrentKey, m_CurrentValue);
			PlayerPrefs.Save();
		}
		
		updateBars();
	}

	//SubtractFromCurrent
	public void SubtractFromCurrent(int _val)
	{
		if(m_CurrentValue == m_MaxValue)
		{
			//Start regening
			m_NextRegen = getUnixTimestamp() + m_RegenInterval;
		}
		
		PlayerPrefs.SetInt(m_PP_NextKey, m_NextRegen);
		
		m_CurrentValue-=_val;
		PlayerPrefs.SetInt(m_PP_CurrentKey, m_CurrentValue);
		PlayerPrefs.Save();
		
		updateBars();
	}

	private int getUnixTimestamp()
	{
		return (int)System.Math.Truncate(System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1)).TotalSeconds);
	}
}
