/*
 * Manages the ad-free purchase: Start reads the stored flag, and a value of 1 hides the purchase
 * button, turns off ads and loads the ad-free word list. PurchaseSuccessful stores that flag and
 * does the same, PurchaseFailure and the close button go back to the main screen, and ResetAdFree
 * wipes all PlayerPrefs before turning ads and the normal list back on.
 */
using UnityEngine;

public class Store : MonoBehaviour {

	public static Store get;
	public GameObject buttonPurchase;
	public GameObject adManager;
	public GameObject ghostController;
	public GameObject panelStore;
	public GameObject panelMainScreen;
	public bool adfreePurchased = false;

	public string keyAdfree = "adfree";

	void Start () {
		get = this;
		panelStore.SetActive(false);
		// Only a stored value of 1 counts; any other value leaves ads on and the purchase button
		// shown.
		if (PlayerPrefs.HasKey(keyAdfree))
		{
			if(PlayerPrefs.GetInt(keyAdfree) == 1)
			{
				Debug.Log("User has key " + keyAdfree + " with value of 1");
				buttonPurchase.SetActive(false);
				AdManager.get.DeactivateAds();
				// Replaces the list WordPicker loaded in its own Start, so which list ends up
				// active depends on the order in which those Starts run.
				ghostController.GetComponent<WordPicker>().LoadWordListAdfree();
			}
		}
	}
	
	public void PurchaseSuccessful()
	{
		adfreePurchased = true;
		// Saved at once, so the purchase holds on the next start even if the app closes right
		// after.
		PlayerPrefs.SetInt(keyAdfree, 1);
		PlayerPrefs.Save();
		buttonPurchase.SetActive(false);
		AdManager.get.DeactivateAds();
		ghostController.GetComponent<WordPicker>().LoadWordListAdfree();
		panelStore.SetActive(false);
		panelMainScreen.SetActive(true);
		Debug.Log("Purchase succeeded");
	}

	public void PurchaseFailure()
	{
		panelStore.SetActive(false);
		panelMainScreen.SetActive(true);
		Debug.Log("Purchase failed");
	}

	public void ResetAdFree()
	{
		Debug.Log("Debug: Resetting Adfree Purchase");
		adfreePurchased = false;
		// DeleteAll removes every PlayerPrefs key, including the word history, the pitch settings,
		// the sound and geiger states and the rating and promo counters, not just the ad-free
		// flag.
		PlayerPrefs.DeleteAll();
		// After the wipe the key is gone, so this logs the default 0.
		Debug.Log("Value Adfree: " + PlayerPrefs.GetInt(keyAdfree, 0));
		buttonPurchase.SetActive(true);
		AdManager.get.ActivateAds();
		ghostController.GetComponent<WordPicker>().LoadWordList();
	}

	public void OnButtonCloseStore()
	{
		panelStore.SetActive(false);
		panelMainScreen.SetActive(true);
	}

	public void OnButtonOpenStore()
	{
		panelStore.SetActive(true);
		panelMainScreen.SetActive(false);
	}
}
