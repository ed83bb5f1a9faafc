/*
 * Upgrade screen for the boat at GameData.Shop.BoatIdx. Six buttons each spend 100 credits to
 * raise base acceleration or one of five gear values by one; with fewer credits a click does
 * nothing. After each purchase, and whenever the state becomes mainmenu_upgrades, bars are redrawn
 * as value over maximum and each button is disabled once its value reaches that maximum. On Start,
 * if the first boat has no gears, every boat gets 30, 60, 80, 100, 120.
 */
using UnityEngine;

using UnityEngine.UI;

public class brasania_UpgradeWindow : MonoBehaviour
{
	public Image m_imgBarAccel;
	public Image m_imgBarGear1;
	public Image m_imgBarGear2;
	public Image m_imgBarGear3;
	public Image m_imgBarGear4;
	public Image m_imgBarGear5;

	public Button m_btnIncreaseAccel;
	public Button m_btnIncreaseGear1;
	public Button m_btnIncreaseGear2;
	public Button m_btnIncreaseGear3;
	public Button m_btnIncreaseGear4;
	public Button m_btnIncreaseGear5;

	public int [] m_MaxValues = new int [5];
	
	void OnDestroy ()
	{
		GM.EM.OnChangedGameState -= HandleOnChangedGameState;
	}
	
	// Use this for initialization
	void Awake ()
	{
		GM.EM.OnChangedGameState += HandleOnChangedGameState;
		// The five gear buttons map to gear indices 0 to 4 through the onIncreaseGear wrappers.
		m_btnIncreaseAccel.onClick.AddListener(onIncreaseAccel);
		m_btnIncreaseGear1.onClick.AddListener(onIncreaseGear1);
		m_btnIncreaseGear2.onClick.AddListener(onIncreaseGear2);
		m_btnIncreaseGear3.onClick.AddListener(onIncreaseGear3);
		m_btnIncreaseGear4.onClick.AddListener(onIncreaseGear4);
		m_btnIncreaseGear5.onClick.AddListener(onIncreaseGear5);
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("First boat gears " + GameData.Shop.BOATS[0].Gears.Length);
		// Only the first boat is checked; if its gear array is empty, every boat is given the same
		// default gears, replacing whatever gears it had.
		if(GameData.Shop.BOATS[0].Gears.Length == 0)
		{
			for(int i=0; i < GameData.Shop.BOATS.Length; i++)
			{
				GameData.Shop.BOATS[i].Gears = new int [] {30, 60, 80, 100 , 120 };
			}
		}
	}

	void HandleOnChangedGameState(GameState _newState)
	{
		if(_newState == GameState.mainmenu_upgrades)
		{
			updateBars();
			checkIncreaseButtons();
		}
	}

	void onIncreaseAccel()
	{
		if(GameData.Currencies.Credits >= 100)
		{
			GameData.Currencies.Credits -= 100;
			// Acceleration is not capped here; only checkIncreaseButtons disabling the button at
			// MaxAccel stops further buys.
			GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].BaseAccel+=1;
			updateBars();
			checkIncreaseButtons();
		}
	}

	void onIncreaseGear1()
	{
		increaseGear(0);
	}
	
	void onIncreaseGear2()
	{
		increaseGear(1);
	}
	
	void onIncreaseGear3()
	{
		increaseGear(2);
	}
	
	void onIncreaseGear4()
	{
		increaseGear(3);
	}
	
	void onIncreaseGear5()
	{
		increaseGear(4);
	}

	void increaseGear(int _idx)
	{
		if(GameData.Currencies.Credits >= 100)
		{
			GameData.Currencies.Credits -= 100;

			int [] boatGears = GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears;
			boatGears[_idx]+=1;

			GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears = boatGears;

			updateBars();
			checkIncreaseButtons();
		}
	}

	/// <summary>
	/// Each fill is value divided by maximum as floats: a gear at 60 with a maximum of 120 fills
	/// half the bar.
	/// </summary>
	void updateBars()
	{

		//Accel
		m_imgBarAccel.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].BaseAccel * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].MaxAccel * 1f );

		//Gears
		m_imgBarGear1.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 0 ] * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 0 ] * 1f );
		m_imgBarGear2.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 1 ] * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 1 ] * 1f );
		m_imgBarGear3.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 2 ] * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 2 ] * 1f );
		m_imgBarGear4.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 3 ] * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 3 ] * 1f );
		m_imgBarGear5.fillAmount = ( GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 4 ] * 1f / GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 4 ] * 1f );

	}

	/// <summary>
	/// A button stays clickable while its value is below its maximum; credits are not checked here,
	/// so a button can be enabled while a click buys nothing.
	/// </summary>
	void checkIncreaseButtons()
	{
		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].BaseAccel >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].MaxAccel)
		{
			m_btnIncreaseAccel.interactable = false;
		}
		else
		{
			m_btnIncreaseAccel.interactable = true;
		}

		//Gears
		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 0 ] >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 0 ])
		{
			m_btnIncreaseGear1.interactable = false;
		}
		else
		{
			m_btnIncreaseGear1.interactable = true;
		}

		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 1 ] >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 1 ])
		{
			m_btnIncreaseGear2.interactable = false;
		}
		else
		{
			m_btnIncreaseGear2.interactable = true;
		}

		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 2 ] >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 2 ])
		{
			m_btnIncreaseGear3.interactable = false;
		}
		else
		{
			m_btnIncreaseGear3.interactable = true;
		}

		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 3 ] >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 3 ])
		{
			m_btnIncreaseGear4.interactable = false;
		}
		else
		{
			m_btnIncreaseGear4.interactable = true;
		}

		if(GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].Gears[ 4 ] >= GameData.Shop.BOATS[ GameData.Shop.BoatIdx ].GearMaxs[ 4 ])
		{
			m_btnIncreaseGear5.interactable = false;
		}
		else
		{
			m_btnIncreaseGear5.interactable = true;
		}

	}
}
