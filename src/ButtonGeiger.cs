using UnityEngine;

// Attach to the button that toggles the geiger counter
public class ButtonGeiger : MonoBehaviour 
{
	/// <summary>
	/// SwitchOnOff's return value is taken as the new on state and stored under "geiger state".
	/// </summary>
	public GeigerCounter geigerCounter;
	
	public string labelTextOn;
	public string labelTextOff;

	public string spriteOn;
	public string spriteOff;
	
	public UIButton button;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// On click of attached button
	public void OnClick() 
	{	
		// Turn geiger counter ON/OFF
		// Returns true/false
		if (geigerCounter.SwitchOnOff ()) 
		{
			ButtonOn ();
			Debug.Log ("SetInt Geiger State 1");
			PlayerPrefs.SetInt ("geiger state", 1);
		} 
		else 
		{
			ButtonOff ();
			Debug.Log ("SetInt Geiger State 0");
			PlayerPrefs.SetInt ("geiger state", 0);
		}


		// Saves at once so the state survives if the app is killed.
		PlayerPrefs.Save ();
	}

	void ButtonOn()
	{
		button.normalSprite = spriteOn;
		button.hoverSprite = spriteOn;
		button.pressedSprite = spriteOn;
		button.disabledSprite = spriteOn;

	}
	void ButtonOff()
	{
		
		button.normalSprite = spriteOff;	
		button.hoverSprite = spriteOff;	
		button.pressedSprite = spriteOff;
		button.disabledSprite = spriteOff;

	}

	/// <summary>
	/// TurnOff and TurnOn set the counter and sprites without writing PlayerPrefs.
	/// </summary>
	public void TurnOff()
	{
		geigerCounter.enabled = false;
		Debug.Log ("Turning Geiger Off");
		ButtonOff();
	}
	public void TurnOn()
	{
		geigerCounter.enabled = true;
		Debug.Log ("Turning Geiger On");
		ButtonOn();
	}
}
