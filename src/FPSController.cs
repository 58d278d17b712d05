using UnityEngine;

// Locks Framerate depending on energy saving mode
public class FPSController : MonoBehaviour 
{
	// Reference to battery framerate symbol
	public GameObject batterySymbol;

	// Engery Saving?
	public bool energySaving;


	public int energySavingEnabledFramerate = 30;
	public int energySavingDisabledFramerate = 60;


	/// <summary>
	/// vSync must be off or targetFrameRate is ignored.
	/// </summary>
	void Start()
	{
		// Set framerate to be independent
		QualitySettings.vSyncCount = 0;

		// Check if energy saving is enabled saved in PlayerPrefs
		if (PlayerPrefs.HasKey ("energy_saving") && PlayerPrefs.GetInt ("energy_saving") == 1) 
		{
			energySaving = true;
		} 
		else 
		{
			energySaving = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{		
		// Do framerate energy saving
		if (energySaving) 
		{
			// Set every frame from energySaving, so a toggle applies on the next frame.
			Application.targetFrameRate = energySavingEnabledFramerate; 
			batterySymbol.SetActive (true);
		} 
		else 
		{
			Application.targetFrameRate = energySavingDisabledFramerate; 
			batterySymbol.SetActive (false);
		}

	}

	// Switch energy saving mode
	public void SwitchEnergySaving()
	{
		// Turn off
		if (energySaving) 
		{
			energySaving = false;
			PlayerPrefs.SetInt ("energy_saving", 0);
		} 
		// Turn on
		else 
		{
			energySaving = true;
			// Not saved here; the value lasts only if PlayerPrefs is saved elsewhere or on quit.
			PlayerPrefs.SetInt ("energy_saving", 1);
		}
	}
}
