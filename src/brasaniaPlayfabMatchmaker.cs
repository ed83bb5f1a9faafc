/*
 * Requests a game server from PlayFab with a fixed build version, mode and region, then prints the
 * returned lobby, host, port, ticket and expiry. Instance points at the most recently woken copy.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

public class brasaniaPlayfabMatchmaker : MonoBehaviour {

	public static brasaniaPlayfabMatchmaker Instance;

	void Awake(){
	
		Instance = this;
			  
	}	
		
	//START THE PROCESS FOR THIS PERSON
	public void StartNew(){
		
		print("Start New");
		
		StartGameRequest mySGP = new StartGameRequest();
		mySGP.BuildVersion = "1.0.0";
		mySGP.CharacterId = null;
		mySGP.GameMode = "0";
		mySGP.Region = Region.Australia;
		mySGP.StatisticName = null;
		mySGP.CustomCommandLineData = null;


		// The reply arrives later through one of the two callbacks; nothing here waits for it.
		PlayFabClientAPI.StartGame(mySGP, (result) => {
			
			print(result.Expires);
			print(result.LobbyID);
			print(result.ServerHostname);
			print(result.ServerPort);
			print(result.Ticket);
			
			
		}, (error) => {
			print ("Error logging in player with custom id");
			print (error.ErrorMessage);
		}, null);
	

	}
	
}
