/*
 * Keeps one persistent PlayFab session object. The first instance survives scene loads and sets
 * the title ID, and later copies destroy themselves. Start logs in with the device identifier and
 * stores the returned player ID and session ticket.
 */
using UnityEngine;

using PlayFab;
using PlayFab.ClientModels;

public class brasaniaPlayfabManager : MonoBehaviour
{		
	public static brasaniaPlayfabManager Instance;

	string TitleId = "YOUR_TITLE_ID";

	public string PlayFabId;
	public string SessionTicket;

	void Awake() {
		
		if (Instance==null) { 
		
			Instance=this;
			DontDestroyOnLoad(gameObject);
			PlayFabSettings.TitleId = TitleId;

		}else { Destroy(gameObject);	}
		
	}
	
	void Start() {
		
		Login();
		
	}

	
	public void Login()
	{
		// With CreateAccount set, the first login from a device creates an account, and
		// NewlyCreated reports which case occurred.
		var request = new LoginWithCustomIDRequest { TitleId = TitleId, CreateAccount = true, CustomId = SystemInfo.deviceUniqueIdentifier};
		PlayFabClientAPI.LoginWithCustomID(request, result => {
			
			PlayFabId = result.PlayFabId;
			SessionTicket = result.SessionTicket;
			
			Debug.Log("Got PlayFabID: " + PlayFabId);
			
			if (result.NewlyCreated)	Debug.Log("(new account)");
			else						Debug.Log("(existing account)");
			
		}, (error) => {
			print ("Error logging in player with custom id");
			print (error.ErrorMessage);
		}, null);
	
	}
	
	public void Player() 
	{
	}
}
