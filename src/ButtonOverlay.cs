using UnityEngine;

/// <summary>
/// Toggles between an overlay and the main panel, on click or on the Escape/back key.
/// </summary>
public class ButtonOverlay : MonoBehaviour {

	public GameObject overlay;
	public GameObject mainPanel;

	public UIPlaySound sound;

	// Use this for initialization
	void Start () 
	{
		sound = this.gameObject.GetComponent<UIPlaySound> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			OnClick ();
			sound.Play ();
		}
	}

	void OnClick()
	{
		// Toggle Overlays
		if (!overlay.activeInHierarchy) 
		{			
			overlay.SetActive (true);
			mainPanel.SetActive (false);
		} 
		else 
		{
			// Closing the overlay is the moment an interstitial may be shown.
			overlay.SetActive (false);
			mainPanel.SetActive (true);

			// Check if interstitial to be triggered
			AdManager.get.TryForInterstitial ();
		}
	}
}
