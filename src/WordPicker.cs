/*
 * Loads a word list from a text asset split on newline characters, shows the word count in the
 * settings label, and returns random words. The ad-free list can replace the normal one;
 * RandomWord also adds the chosen word with the current time to the WordHistory on the same
 * GameObject.
 */
using UnityEngine;

public class WordPicker : MonoBehaviour {

	public string[] wordList;
	public TextAsset textFileWordList;
	public TextAsset textFileWordListAdfree;
	public UILabel settingsWordsText;

	void Start () {
		LoadWordList();
	}

	public void LoadWordList()
	{
		// "\n"[0] is the newline char; a trailing newline adds an empty last entry, and any '\r'
		// stays on the end of its word.
		wordList = textFileWordList.text.Split("\n"[0]);
		settingsWordsText.text = wordList.Length.ToString();
	}

	public void LoadWordListAdfree()
	{
		wordList = textFileWordListAdfree.text.Split("\n"[0]);
		settingsWordsText.text = wordList.Length.ToString();
	}

	void Update () {
	
	}

	// works and clamps too!
	public string RandomWord()
	{
		// The integer overload excludes the upper bound, so the index stays within the list.
		int index = Random.Range(0, wordList.Length);
		// "hh" is a 12-hour clock and the format has no AM/PM marker, so 9 in the morning and 9 at
		// night look the same.
		string now = System.DateTime.Now.ToString("hh:mm:ss");
		// Requires a WordHistory component on this same GameObject.
		GetComponent<WordHistory>().AddWord(wordList[index], now);
		return wordList[index];
	}
}
