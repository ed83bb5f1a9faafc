/*
 * Loads a scene by name after a delay, either at Start or when EM reports a chosen GameState. It
 * then waits until the asynchronous load reports done and can push a final game state through EM a
 * second later. The handler subscribed in Start is removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using static GM;

[System.Serializable]
public class BRASANIA_LoadLevel : MonoBehaviour {
	
	public enum LoadTrigger { start,gamestate }
	
	public float m_Delay;
	public string m_LevelName;
	public bool m_UseLoadingScene;
	public LoadTrigger m_LoadTrigger;
	public GameState m_GameState;
	public Text m_txtFeedback;
	public bool m_Additive;
	public GameState m_EndGameState;
	public bool m_ChangeStateWhenDone;


	void Start(){
		
		switch(m_LoadTrigger){
		
			case LoadTrigger.start: StartCoroutine(loadLevel()); break;
			case LoadTrigger.gamestate: EM.OnChangedGameState += EM_OnChangedGameState; break;
		}
		
		
	}

	void OnDestroy(){
		
		EM.OnChangedGameState -= EM_OnChangedGameState;
	}
	

	void EM_OnChangedGameState (GameState _newState)
	{
		if(_newState==m_GameState) StartCoroutine(loadLevel());
	}
	
	IEnumerator loadLevel(){
	
		if(m_UseLoadingScene){
		
			if(!m_LevelName.Equals(string.Empty)){ m_LevelName = "TR_LOADING"; }
		}
		
	yield return new WaitForSeconds(m_Delay);	
		
		AsyncOperation async = null; 
		 
		// Additive keeps the current scene loaded alongside the new one.
		if(m_Additive){			async = Application.LoadLevelAdditiveAsync(m_LevelName);
		
			}else{  
				async = Application.LoadLevelAsync(m_LevelName);
			}
		
	// Checks once per frame end until the load reports done.
	while(!async.isDone){
	yield return new WaitForEndOfFrame(); }
	
	
	if(m_ChangeStateWhenDone){
	
		// One-second pause before announcing m_EndGameState.
		yield return new WaitForSeconds(1);
		EM.Do_ChangeGameState(m_EndGameState);

		}
		
	}
}
