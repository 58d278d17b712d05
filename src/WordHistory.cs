/*
 * Keeps the latest ARRAY_SIZE ghost words and their times, newest at index 0. AddWord shifts both
 * arrays down, shows them as newline-joined text in two labels and saves them to PlayerPrefs as
 * comma-joined strings under SaveSystem's keys, which SaveSystem.Start reads back into the arrays.
 * ClearList empties both arrays and deletes the saved keys.
 */
using UnityEngine;

public class WordHistory : MonoBehaviour {

	public SaveSystem save;
	/// <summary>
	/// Every loop here uses this value rather than the array lengths, so the arrays must be at
	/// least this long.
	/// </summary>
	public int ARRAY_SIZE = 9;
	public string[] words = new string[9];
	public string[] times = new string[9];
	public UILabel labelWords;
	public UILabel labelTimes;
	private string wordString;
	private string timeString;

	void Start () {
		// Re-created from ARRAY_SIZE, so the arrays' inspector sizes and contents are replaced.
		words = new string[ARRAY_SIZE];		// default size, can be changed in inspector
		times = new string[ARRAY_SIZE];		// default size, can be changed in inspector
		// Shows the empty labels only when nothing is saved; otherwise SaveSystem fills and shows
		// the list.
		if (!PlayerPrefs.HasKey(save.keyGhostWords) || PlayerPrefs.GetString(save.keyGhostWords) == string.Empty)
		{
			UpdateLabel();
		}

	}

	/// <summary>
	/// e.g. with words ["a","b",...] adding "c" gives ["c","a","b",...] and drops the last slot;
	/// times move with them so indices stay paired.
	/// </summary>
	public void AddWord (string _newWord, string _newTime) {
		for(int i = ARRAY_SIZE - 1; i > 0; i--)
		{
		    words[i] = words[i - 1];
			times[i] = times[i - 1];
		}
		words[0] = _newWord;
		times[0] = _newTime;
		UpdateLabel();
		SaveWords();
	}

	public void SaveWords()
	{
		wordString = string.Empty;
		timeString = string.Empty;
		for(int i = 0; i < ARRAY_SIZE; i++)
		{
			// Each slot is written with a trailing comma and null becomes empty text, e.g.
			// "c,a,,,,,,,," for two words.
			wordString += words[i] + ",";
			timeString += times[i] + ",";
		}
		PlayerPrefs.SetString(save.keyGhostWords, wordString);
		PlayerPrefs.SetString(save.keyGhostTimes, timeString);
		PlayerPrefs.Save();
	}

	public void UpdateLabel()
	{
		string result = string.Empty;
		string resultTimes = string.Empty;
		foreach(string word in words)
		{
			result += (word + "\n");
		}
		foreach(string time in times)
		{
			resultTimes += (time + "\n");
		}
		labelWords.text = result;
		labelTimes.text = resultTimes;
	}

	public void ClearList()
	{
		// Nothing is cleared when the first slot is null, which AddWord keeps true only while the
		// list has never had a word.
		if (words[0] == null)
		{
			return;
		}
		else 
		{
			words = new string[ARRAY_SIZE];
			times = new string[ARRAY_SIZE];
			UpdateLabel();
			PlayerPrefs.DeleteKey(save.keyGhostWords);
			PlayerPrefs.DeleteKey(save.keyGhostTimes);
			PlayerPrefs.Save();
		}
	}
}
