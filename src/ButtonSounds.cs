using UnityEngine;

// Attach to sound button
public class ButtonSounds : MonoBehaviour 
{
	// Audio sources
	public AudioSource audioSourceGhosts;
	/// <summary>
	/// Both sources share one mute state; the stored "sound state" is 1 for on and 0 for off.
	/// </summary>
	public AudioSource audioSourceBackground;

	// Audio enabled UI
	public bool audioEnabled;
	public string labelTextOn;
	public string labelTextOff;

	public string spriteOn;
	public string spriteOff;
	
	public UIButton button;

	// Use this for initialization
	void Start () 
	{
		// Check state of music
		if (audioEnabled) 
		{
			// Start only sets the button sprites from audioEnabled; it does not mute or unmute the
			// sources.
			ButtonOn ();
		} 
		else 
		{
			ButtonOff ();
		}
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

	// Switch audio on/off depending on state
	void OnClick () 
	{
		// audioEnabled must match the real mute state, or the first click does the opposite of
		// what the button shows.
		if (audioEnabled) 
		{
			SoundOff ();
		} 
		else 
		{
			SoundOn ();
		}
	}

	// Turn audio on
	public void SoundOn()
	{
		if (Debug.isDebugBuild) 
		{
			Debug.Log ("Turn Audio On");
		}
		
		// Audio enabled
		audioEnabled = true;

		// Turn Audio on
		audioSourceGhosts.mute = false;
		audioSourceBackground.mute = false;

		// Switch UI
		ButtonOn ();

		// Save to playerprefs
		PlayerPrefs.SetInt ("sound state", 1);
		PlayerPrefs.Save ();
	}

	// Turn audio off
	public void SoundOff()
	{
		if (Debug.isDebugBuild) 
		{
			Debug.Log ("Turn Audio Off");
		}

		// Audio not active
		audioEnabled = false;

		// Turn audio off
		audioSourceGhosts.mute = true;
		audioSourceBackground.mute = true;

		// Switch UI
		ButtonOff ();

		// Save to playerprefs
		PlayerPrefs.SetInt ("sound state", 0);
		PlayerPrefs.Save ();
	}
}
