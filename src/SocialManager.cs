/*
 * Builds a share text from the non-empty words in WordHistory, each followed by a space, appends
 * the store link and passes the result to ShareSheet.Share.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {

	public WordHistory wordHistory;
	public GameObject sharingPanel;
	public UILabel sharingPanelMessage;
	public GameObject sharingPanelCloseButton;
	public GameObject sharingPanelCancelButton;
	private string shareLink;
	public string shareLinkIphone = "http://share.example/ios-app";
	public string shareLinkAndroid = "http://share.example/android-app";

	public string customMessageTwitterWords = "Share the word list on your feed?";
	public string customMessageFacebookWords = "Share the word list on your wall?";

	void Start () {
		// Start always selects the Android link, so shareLinkIphone is not used by this code.
		shareLink = shareLinkAndroid;
	}
	

	void Update () {
	
	}

	/// <summary>
	/// e.g. words "boo", null, "cold" give "boo cold ", and the trailing space separates the last
	/// word from the link.
	/// </summary>
	private string GetWords()
	{
		string result = string.Empty;
		foreach(string word in wordHistory.words)
		{
			// Skips empty entries and the null ones of slots not filled yet.
			if (!string.IsNullOrEmpty(word))
			{
				result += (word + " ");
			}
		}
		return result;
	}

	public void MultiShareWords()
	{
		// With no words the shared text is just the link.
		ShareSheet.Share(GetWords() + shareLink);
	}
}
