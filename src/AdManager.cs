using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Heyzap;

// Use Singleton for AdManager

public class AdManager : MonoBehaviour 
{
	// Static reference
	public static AdManager get;

	/// <summary>
	/// Start sets this from the stored ad-free flag, and debug builds with debugResetAdfree force
	/// it back on.
	/// </summary>
	[Header ("Ads active?")]
	[Tooltip("Overwritten by script")]
	public bool adsEnabled = true;

	// GO ghost controller
	public GameObject ghostController;

	/// <summary>
	/// The remote file is read as comma-separated fields; index 0 is ignored, 1 and 2 are "1" for
	/// true, 3 is whole seconds.
	/// </summary>
	[Header ("Interstitial Settings")]
	// Remote Settings File for ad interval
	public string interstitialData = "http://appdata.example/appdata/ghost_interstitial_new";

	public bool enableInterstitial = true;
	// Repeat interstitial throughout the app's runtime
	[Tooltip("Show Interstitials more than once? / Repeat Interstitials?")]
	public bool repeatInterstitial = true;

	// Time since last INTERSTITIAL
	float timerInterstitial;

	// Time between interstitials
	public float timeBetweenInterstitial = 240f;

	// Interstitial Ad shown times on startup
	int interstitialsSinceStartup;

	// Reset adfree purchase on debug start
	public bool debugResetAdfree = true;

	// Trigger interstitial on end of game
	public bool interstitialTrigger;


	/// <summary>
	/// Sets the static get, so other scripts must not call AdManager.get before this Start has run.
	/// </summary>
	void Start () 
	{
		get = this;

		// Initialize all Ads on Start, so no delay
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		if (Debug.isDebugBuild) 
		{
			HeyzapAds.ShowMediationTestSuite();
		}
		

		// Remove Ads if already purchased!
		// Check if AdFree
		if (PlayerPrefs.HasKey ("adfree") && PlayerPrefs.GetInt ("adfree") == 1) 
		{
			adsEnabled = false;
		} 
		else 
		{
			adsEnabled = true;
			ShowBanner();
		}

		
		// Debug reset ad-free
		if (Debug.isDebugBuild && debugResetAdfree) 
		{
			// In debug builds this runs after the ad-free check, so ads come back even when a
			// purchase is stored, though the banner is not shown again here.
			Store.get.ResetAdFree ();
			adsEnabled = true;
		}

		// Load remote file for interstitial interval updates
		var www = new WWW(interstitialData);
		// Until the request finishes, the inspector values for interval and flags stay in force.
		StartCoroutine(WaitForRequest (www));
	}

	// Load interstitial parameters
	IEnumerator WaitForRequest(WWW www)
	{
		// Fewer than four fields, or a non-integer in the fourth, throws here and leaves the timer
		// unreset.
		yield return www;

		// check for errors
		if (www.error == null)
		{
			if (Debug.isDebugBuild) 
			{
				Debug.Log("Received from Web successfully! Contents: " + www.text);
			}

			// Specific data seperated by ","
			string[] values = www.text.Split (',');

			// Convert to boolean
			enableInterstitial = values [1].Equals ("1");

			// Convert to boolean
			repeatInterstitial = values [2].Equals ("1");

			// Convert to integer
			timeBetweenInterstitial = int.Parse (values [3]);

			if (Debug.isDebugBuild) 
			{
				Debug.Log("enableInterstitial: " + enableInterstitial + " - repeatInterstitial: " + repeatInterstitial + " - timeBetweenInterstitial: " + timeBetweenInterstitial);
			}
		}
		else 
		{
			if (Debug.isDebugBuild) 
			{
				Debug.Log("WWW Error: " + www.error);
			}
		}

		// Zero timer
		timerInterstitial = 0f;
	}	

	// Update timers
	void Update () 
	{
		// Only update timers when ads are activated at all
		if (adsEnabled && enableInterstitial) 
		{
			// No timers when repeat not wanted
			if (interstitialsSinceStartup <= 0 || repeatInterstitial) 
			{		
				// Interstitial
				timerInterstitial += Time.deltaTime;
			}
		}			
		
	}
		

	// Check if ad can be shown now
	public void TryForInterstitial()
	{
		// Show Interstitial if interval reached
		if (timerInterstitial > timeBetweenInterstitial) 
		{
			// Only counts once the full interval has passed, e.g. with 240 seconds nothing shows
			// before four minutes of enabled time.
			ShowInterstitial();
		}	
	}


	// Interstitial methods
	void ShowInterstitial()
	{
		// Don't show ads if ad-free has been purchased
		if (Store.get.adfreePurchased) 
		{
			return;
		}
		// Reset before showing, so the next ad needs another full interval whatever the show
		// result.
		timerInterstitial = 0;

		HZInterstitialAd.Show ();
		interstitialsSinceStartup++;	
	}


	// Turn Ads off
	public void DeactivateAds()
	{
		if (Debug.isDebugBuild) 
		{
			Debug.Log("Deactivating Ads");
		}
		adsEnabled = false;
		HideBanner();
	}

	// Turn Ads on
	public void ActivateAds()
	{
		if (Debug.isDebugBuild) 
		{
			Debug.Log("Activating Ads");
		}
		adsEnabled = true;
		ShowBanner();
	}


	// Update banner depending on rewarded video
	public void HideBanner()
	{
		HZBannerAd.Hide ();
	}

	/// <summary>
	/// The banner is always placed at the bottom of the screen.
	/// </summary>
	public void ShowBanner()
	{
		HZBannerShowOptions options = new HZBannerShowOptions();
		options.Position = HZBannerShowOptions.POSITION_BOTTOM;
		HZBannerAd.ShowWithOptions(options);
	}



}
