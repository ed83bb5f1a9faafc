/*
 * Turns a UI press into a ramped axis value. Pointer events set buttonPressed, and each frame
 * Update moves inputValue up or down at inputSensitivity per second, kept within 0 to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class UIButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public float inputValue = 0f;
	public bool buttonPressed;
	public float inputSensitivity = 1.5f;
	
	public void ResetButton()
	{
		inputValue = 0f;
		buttonPressed = false;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		buttonPressed = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		buttonPressed = false;
	}

	void Update () {
		if(buttonPressed)
		{
			inputValue += Time.deltaTime * inputSensitivity;
		}	
		else
		{
			inputValue -= Time.deltaTime * inputSensitivity;	
		}
		
		// With sensitivity 1.5, a held press goes from 0 to 1 in about 0.67 s.
		inputValue = Mathf.Clamp(inputValue, 0f, 1f);	
	}

}
