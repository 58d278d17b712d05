/*
 * Counts app starts under its own PlayerPrefs key and shows the rating popup on the starts listed
 * in showPopupAfterTimesOpened until the rated key exists. Rate stores that key, hides the popup
 * and opens either the Amazon URL or the Play Store listing; Cancel only hides the popup, so later
 * listed counts show it again.
 */
using UnityEngine;

public class RatingSystem : MonoBehaviour {


	public bool DebugResetKeys;
	public bool AmazonBuild;

	public bool hasRated;
	public int timesOpened;
	public GameObject ratingPopup;

	public string androidAppID = "com.cyvatix.ghostdetector";
	public string iosAppID = "com.cyvatix.ghostdetector";
	public string androidAmazonURL = string.Empty;
	
	public string keyTimesOpened = "timesopened";
	public string keyHasRated = "rated";

	/// <summary>
	/// Matched for exact equality, so the popup comes up on starts 2, 4, 6, 8 and 10 at most.
	/// </summary>
	public int[] showPopupAfterTimesOpened = new int[] {2, 4, 6, 8, 10};

	void Start () 
	{
		if (AmazonBuild)
		{
			Debug.LogWarning("*** RATING SYSTEM SET FOR AMAZON BUILD ***");
		}
		// Unlike PromoManager, keys are deleted here in every build type whenever the flag is set.
		if (DebugResetKeys)
		{
			Debug.LogWarning("*** DEBUG RESET KEYS IS ACTIVATED IN INSPECTOR - DISABLE BEFORE BUILD ***");
			PlayerPrefs.DeleteKey(keyTimesOpened);
			PlayerPrefs.DeleteKey(keyHasRated);
		}

		// Increments and saves the start count at once, e.g. a stored 3 becomes 4, and a missing
		// key starts at 1.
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

		// Only the key's presence matters; any stored value marks the user as having rated.
		if (!PlayerPrefs.HasKey(keyHasRated))
		{
			for (int i = 0; i < showPopupAfterTimesOpened.Length; i++)
			{
				if (timesOpened == showPopupAfterTimesOpened[i])
				{
					ratingPopup.SetActive(true);
				}
			}
		}
		else
		{
			hasRated = true;
		}
	}

	public void Rate()
	{
		PlayerPrefs.SetInt(keyHasRated, 1);
		PlayerPrefs.Save();
		ratingPopup.SetActive(false);
		Debug.Log("Rating on Android");

		// With AmazonBuild set, androidAmazonURL is opened, and it is empty unless set in the
		// inspector.
		if (AmazonBuild)
		{
			Application.OpenURL(androidAmazonURL);
		}
		else
		{
			// The market: scheme opens the store listing for androidAppID on Android.
			Application.OpenURL("market://details?id=" + androidAppID);
		}
	}

	public void Cancel()
	{
		ratingPopup.SetActive(false);
	}
}
