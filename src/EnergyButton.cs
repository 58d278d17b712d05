using UnityEngine;

// Button to toggle energy saving feature
public class EnergyButton : MonoBehaviour 
{
	public UISprite buttonSprite;
	public UILabel buttonLabel;
	
	public Color buttonColorOff;
	public Color buttonColorOn;

	public Color buttonTextColorOff;
	public Color buttonTextColorOn;

	public FPSController fpsController;

	public string stringButtonOn = "Energy Saving Mode: ON";
	public string stringButtonOff = "Energy Saving Mode: OFF";

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polled each frame, so the button follows any change to energySaving.
		if (fpsController.energySaving) 
		{
			buttonSprite.color = buttonColorOn;
			buttonLabel.color = buttonTextColorOn;
			buttonLabel.text = stringButtonOn;
		} 
		else 
		{
			buttonSprite.color = buttonColorOff;
			buttonLabel.color = buttonTextColorOff;
			buttonLabel.text = stringButtonOff;
		}
		
	}
}
