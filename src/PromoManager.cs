/*
 * Counts app starts in PlayerPrefs and shows the promotion popup when that count equals one of the
 * showPopupAfterTimesOpened entries, as long as the user has not accepted the promotion yet.
 * Promote stores the success key, hides the popup and opens the Android promo URL; Cancel only
 * hides it, so later listed counts show it again.
 */
using UnityEngine;

public class PromoManager : MonoBehaviour {

	[Header("Promotion")]
	[Tooltip("GameObject that will be activated, when app was started x amount of times")]
	public GameObject promoPopup;
	public string promoURLAndroid;
	public string promoURLIos;

	[Tooltip("After how many startups will the GameObject be activated?")]
	public int[] showPopupAfterTimesOpened = new int[] {2, 6, 10};

	[Header("Results")]
	[Tooltip("Will be set automatically, user values will be overwritten")]
	public int timesOpened;
	[Tooltip("Was the promo succesful? (User checked out the promotion)")]
	public bool promoSuccessful;

	[Header("Debug")]
	[Tooltip("This will reset the PlayerPrefs Keys")]
	public bool DebugResetKeys;

	/// <summary>
	/// Separate from RatingSystem's "timesopened" key, so the two counters advance independently.
	/// </summary>
	private string keyTimesOpened = "promo_timesopened";
	private string keyPromoSuccessful = "promo_successful";
	
	void Start () 
	{
		
		if (DebugResetKeys)
		{
			// Keys are deleted only in development builds; in other builds the flag only logs an
			// error.
			if (Debug.isDebugBuild)
			{
				Debug.Log("Debug Flag set in PromoManager Script - Deleting Keys");
				PlayerPrefs.DeleteKey(keyTimesOpened);
				PlayerPrefs.DeleteKey(keyPromoSuccessful);
			}
			else
			{
				Debug.LogError("Debug Flag set in PromoManager Script, but this is not a development build - Keeping PlayerPrefs");
			}
		}

		// The stored count goes up by one per Start and is saved at once, so a crash later in the
		// session still counts this start.
		if (PlayerPrefs.HasKey(keyTimesOpened))
		{
			timesOpened = PlayerPrefs.GetInt(keyTimesOpened);
			timesOpened++;
			PlayerPrefs.SetInt(keyTimesOpened, timesOpened);
			PlayerPrefs.Save();
		}
		else
		{
			timesOpened = 1;
			PlayerPrefs.SetInt(keyTimesOpened, timesOpened);
			PlayerPrefs.Save();
		}

		// display the popup only every x time, and until user clicked checks out the promo
		if (!PlayerPrefs.HasKey(keyPromoSuccessful))
		{
			for (int i = 0; i < showPopupAfterTimesOpened.Length; i++)
			{
				if (timesOpened == showPopupAfterTimesOpened[i])
				{
					// Only the Android URL is checked, and it is the one Promote opens; an empty
					// one logs a message instead of showing the popup.
					if (promoURLAndroid != string.Empty)
					{
						promoPopup.SetActive(true);
					}
					else
					{
						Debug.Log("No Promo URL set, not showing Promo Popup");
					}
				}
			}
		}
		else
		{
			promoSuccessful = true;
		}
	}


	public void Promote()
	{
		// Once this key exists the popup is never shown again, because Start checks for it.
		PlayerPrefs.SetInt(keyPromoSuccessful, 1);
		PlayerPrefs.Save();
		promoPopup.SetActive(false);
		if (Debug.isDebugBuild)
		{
			Debug.Log("Opening Promo URL on Android");	
		}
		Application.OpenURL(promoURLAndroid);
	}

	public void Cancel()
	{
		promoPopup.SetActive(false);
	}
}
