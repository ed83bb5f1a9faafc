/*
 * Shop screen for browsing and buying boats. The selected index starts from GameData.Shop.BoatIdx
 * and indexes both m_Boats and GameData.Shop.BOATS, so the two must share an order; only the
 * selected boat's GameObject stays active. An unlocked boat becomes the saved choice and the play,
 * logo and tune tweens run forward with the lock tween reversed, otherwise the reverse. Buying
 * deducts the cost and unlocks the boat, or shakes the lock button when credits fall short.
 */
using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class BoatStat
{
	public string Name;
	public GameObject BoatGO;
	public int Price;
}

public class brasania_Shop : MonoBehaviour
{
	public BoatStat [] m_Boats;
	public int m_CurrentIdx = 0;
	public UGUI_iTween m_btnPlayTween;
	public UGUI_iTween m_btnLockTweens;
	public UGUI_iTween m_Logo;
	public UGUI_iTween m_btnTune;
	public Text m_txtPrice;

	// Use this for initialization
	void Awake ()
	{
		m_CurrentIdx = GameData.Shop.BoatIdx;
	}
	
	// Use this for initialization
	void Start ()
	{
		setActiveBoat();
	}

//setActiveBoat
	void setActiveBoat ()
	{
		for(int i=0; i < m_Boats.Length; i++)
		{
			m_Boats[i].BoatGO.SetActive(i == m_CurrentIdx ? true : false);
		}
	}

	void updatePrice()
	{
		if(m_txtPrice != null)
		{
			m_txtPrice.text = string.Format("{0} Cr", GameData.Shop.BOATS[m_CurrentIdx].Cost);
		}	
	}
	
	public void ChangeBoat(int _val)
	{
		// Wraps both ways: stepping +1 from the last boat lands on 0, and -1 from 0 lands on the
		// last.
		m_CurrentIdx+=_val;
		
		if(m_CurrentIdx >= m_Boats.Length)
		{
			m_CurrentIdx = 0;
		}
		
		if(m_CurrentIdx < 0)
		{
			m_CurrentIdx = m_Boats.Length-1;
		}

		setActiveBoat();

		if(GameData.Shop.BOATS[m_CurrentIdx].Unlocked > 0)
		{
			GameData.Shop.BoatIdx = m_CurrentIdx;
			m_btnPlayTween.doForwardTween();
			m_Logo.doForwardTween();
			m_btnLockTweens.doReverseTween();
			m_btnTune.doForwardTween();
		}
		else
		{
			m_btnTune.doReverseTween();
			m_btnLockTweens.doForwardTween();
			m_Logo.doReverseTween();
			m_btnPlayTween.doReverseTween();
		}
	
		updatePrice();
	}

	public void BuyBoatWithCr()
	{
		if(GameData.Currencies.Credits >= GameData.Shop.BOATS[m_CurrentIdx].Cost)
		{
			GameData.Currencies.Credits -= GameData.Shop.BOATS[m_CurrentIdx].Cost;
			GameData.Shop.BOATS[m_CurrentIdx].Unlocked+=1;
			GameData.Shop.BoatIdx = m_CurrentIdx;
			m_btnPlayTween.doForwardTween();
			m_btnTune.doForwardTween();
			m_btnLockTweens.doReverseTween();
			m_Logo.doForwardTween();
		}
		else
		{
			m_btnLockTweens.Shake();
		}
	}
}
