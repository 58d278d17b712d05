/*
 * Close deactivates the assigned message panel; calling it again changes nothing.
 */
using UnityEngine;

public class ClosePanel : MonoBehaviour {

	public GameObject messagePanel;

	public void Close()
	{
		messagePanel.SetActive (false);
	}
}
