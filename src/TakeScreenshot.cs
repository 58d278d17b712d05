/*
 * Saves a screenshot through ScreenshotManager and, when the save-complete event fires, replays
 * the "saved" tween from its start. Start subscribes to both events and OnDestroy unsubscribes, so
 * the static events keep no reference to a destroyed component.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour {

	public UITweener tweenSaved;
	void Start () {
		// The tween stays off until the first save finishes.
		tweenSaved.enabled = false;
		ScreenshotManager.OnScreenshotTaken += ScreenshotTaken;
		ScreenshotManager.OnScreenshotSaved += ScreenshotSaved;
	}

	void OnDestroy () {
		ScreenshotManager.OnScreenshotTaken -= ScreenshotTaken;
		ScreenshotManager.OnScreenshotSaved -= ScreenshotSaved;
	}

	private void ScreenshotTaken(Texture2D image)
	{
		Debug.Log("\nScreenshot has been taken and is now saving...");
	}
	
	private void ScreenshotSaved(string path)
	{
		Debug.Log("\nScreenshot finished saving to " + path);
		tweenSaved.enabled = true;
		// Resetting before playing restarts the tween from its beginning on every save, even if
		// the last run is still going.
		tweenSaved.ResetToBeginning();
		tweenSaved.PlayForward();
	}
	
	void Update () {
	
	}

	public void Screenshot()
	{
		// A default Rect is passed for the capture area.
		ScreenshotManager.SaveScreenshot("GhostHuntingTools", "Ghost Hunting Tools", "jpg", default(Rect));
	}
}
