/*
 * On OnClick, shows the newest history word, at index 0, in wordLabel; before any word is added
 * that slot is null.
 */
using UnityEngine;

public class UpdateGhostWord : MonoBehaviour {

	public UILabel wordLabel;
	public WordHistory wordHistory;

	void OnClick()
	{
		wordLabel.text = wordHistory.words[0];
	}
}
