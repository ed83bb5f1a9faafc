/*
 * Fades a UI Image's alpha on a timed schedule. Awake grabs the Image and forces its starting
 * alpha, and Start launches the sequence when the trigger is start. startFade chains delay,
 * fade-in, hold and fade-out, with doFade handing each ramp to iTween, which feeds the values back
 * to onUpdate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class BRASANIA_Fade : MonoBehaviour {

	public enum Trigger { 
		start,
		gamestate 
	}

	public Trigger m_Trigger;
	 
	public float m_StartDelay;
	public float m_FadeInTime;
	public float m_WaitTime;
	public float m_FadeOutTime;
	
	/// <summary>
	/// Alpha written into the Image in Awake, before any fade runs.
	/// </summary>
	public float m_ForceAlphaStart;


	Image m_Image;
	Color m_StartColor;
	

	void Awake () {
	
		m_Image = GetComponent<Image>();
		
		if(m_Image == null){
		
			Debug.Log("BRASANIA.FADE->IMAGE REQUIRED!");
			// A disabled script never gets Start, so no fade touches the missing Image.
			this.enabled = false;
		
		}else{
		 
			m_StartColor = m_Image.color;
			m_StartColor.a = m_ForceAlphaStart;
			m_Image.color = m_StartColor;
		}
			
	}

	void Start () {
		
	switch(m_Trigger){
	
		case Trigger.start: StartCoroutine(startFade()); break;
	}
	
	}
	
	
	IEnumerator startFade(){
	
		if(m_Image.enabled == false) m_Image.enabled = true;
		

		if(m_StartDelay>0) yield return new WaitForSeconds(m_StartDelay);		
		// doFade only launches the tween, so the wait holds the coroutine until fade-in ends; e.g.
		// a 0.5 s delay plus a 1.0 s fade-in starts the hold at 1.5 s.
		if(m_FadeInTime>0) {doFade(m_FadeInTime,0.0f,1.0f); yield return new WaitForSeconds(m_FadeInTime); }
		if(m_WaitTime>0) yield return new WaitForSeconds(m_WaitTime);
		if(m_FadeOutTime>0) doFade(m_FadeOutTime,1.0f,0.0f);
		

	}
	
	void doFade(float _duration, float _from, float _to){

		Hashtable ht= new Hashtable();
    	ht.Add("time",_duration);
    	ht.Add("onupdate","onUpdate");
    	ht.Add("from",_from);
    	ht.Add("to",_to);

		iTween.ValueTo(gameObject, ht);
			
	}
	
	
	void onUpdate(float _val){
		
		// Only alpha changes; RGB stays as the current color.
		Color tmpCol = m_Image.color;
		tmpCol.a = _val;
		
		 m_Image.color = tmpCol;
		
	}
	
}
