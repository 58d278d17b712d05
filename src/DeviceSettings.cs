using UnityEngine;

// Device settings to all scenes
public class DeviceSettings : MonoBehaviour 
{
	public GameObject PanelMainScreen;

	/// <summary>
	/// Keeps the screen on while the app runs, since the detector is watched without touching it.
	/// </summary>
	void Start()
	{
		// Force sleep timeout off
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Update is called once per frame
	void Update () 
	{
        // Exit Button "BACK" on Android
        // Only quit from the main screen
		if (Input.GetKeyDown(KeyCode.Escape) && PanelMainScreen.activeInHierarchy) 
		{
			// Quit app
			Application.Quit();
		}
	}

}
