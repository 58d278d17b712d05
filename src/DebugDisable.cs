using UnityEngine;

// Disables game object if not debug
public class DebugDisable : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// If NOT DEBUG mode, disable
		if (!Debug.isDebugBuild) 
		{			
			// Hidden at Start in non-debug builds, so objects with this script are only visible in
			// development.
			this.gameObject.SetActive(false);
		}
		else 
		{
			Debug.LogWarning("GameObject " + name + " is active, but will be disabled in production build.");
		}
	}
}
