/*
 * Restores saved state when the scene starts: the comma-joined word and time strings go back into
 * WordHistory's arrays, which are then written back and shown, and the stored geiger and sound
 * states switch their buttons on or off. A missing geiger or sound key leaves that feature on; any
 * stored value other than 1 turns it off. The key strings here are also the ones WordHistory uses
 * to save.
 */
using UnityEngine;

public class SaveSystem : MonoBehaviour {

	public GameObject buttonSounds;
	public GameObject buttonGeiger;
	public WordHistory wordHistory;

	public string keyGhostWords = "ghostwords";
	public string keyGhostTimes = "ghosttimes";
	public string keySound = "sound state";
	public string keyGeiger = "geiger state";

	void Start () 
	{

		if (Debug.isDebugBuild)
		{
			Debug.Log(" Saved Words in PlayerPrefs: " + PlayerPrefs.GetString(keyGhostWords)); 
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(" Saved Times in PlayerPrefs: " + PlayerPrefs.GetString(keyGhostTimes));
		}
	
		// Restores only when the words key exists; the times string is then read under its own
		// key.
		if( PlayerPrefs.HasKey( keyGhostWords ) )
		{
			wordHistory.ClearList();
			var wordValue = PlayerPrefs.GetString( keyGhostWords );
			var timeValue = PlayerPrefs.GetString( keyGhostTimes );
			// Strips newlines so a stray line break cannot end up inside a restored entry.
			wordValue = wordValue.Replace(System.Environment.NewLine, string.Empty );
			timeValue = timeValue.Replace(System.Environment.NewLine, string.Empty );
			string[] saveGhostWord = wordValue.Split(',');
			string[] saveGhostTime = timeValue.Split(',');
			// SaveWords writes a comma after every slot, so nine words yield ten parts with an
			// empty last one; slots that were null were saved as empty text and come back as empty
			// strings.
			for (int i = 0; i < saveGhostWord.Length - 1; i++)	// -1 because of inevitable empty entry in the string array when comma is last character (dirty...?)
			{
				wordHistory.words[i] = saveGhostWord[i];
				wordHistory.times[i] = saveGhostTime[i];
			}
			// Writes the restored arrays back in WordHistory's format and shows them in the
			// labels.
			wordHistory.SaveWords();
			wordHistory.UpdateLabel();
		}
		// A stored 1 turns the geiger on and any other value turns it off; with no key it starts
		// on.
		if (PlayerPrefs.HasKey(keyGeiger))
		{
			var geigerValue = PlayerPrefs.GetInt(keyGeiger);
			if (geigerValue == 1)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Geiger State 1");
				}
				buttonGeiger.GetComponent<ButtonGeiger>().TurnOn();
			}
			else 
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Geiger State 0");
				}
				buttonGeiger.GetComponent<ButtonGeiger>().TurnOff();
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("No Geiger State Key");
			}
			buttonGeiger.GetComponent<ButtonGeiger>().TurnOn();
		}
		// Same rule as the geiger: 1 means on, any other value off, and no key means on.
		if (PlayerPrefs.HasKey(keySound))
		{
			var soundValue = PlayerPrefs.GetInt(keySound);
			if (soundValue == 1)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Sound State 1");
				}
				buttonSounds.GetComponent<ButtonSounds>().SoundOn();
			}
			else 
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Sound State 0");
				}
				buttonSounds.GetComponent<ButtonSounds>().SoundOff();
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("No Sound State Key");
			}
			buttonSounds.GetComponent<ButtonSounds>().SoundOn();
		}
	}
}
