using UnityEngine;

public class FPSCounter : MonoBehaviour {
	
	public UILabel fpsLabel;
	
	float accum   = 0; // FPS accumulated over the interval
	int   frames  = 0; // Frames drawn over the interval
	float timeleft; // Left time for current interval
	
	public float updateInterval = 0.5f;
	
	
	// Use this for initialization
	void Start ()
	{
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds each frame's instant FPS, scaled by timeScale, then averages; a paused game with
		// timeScale 0 reads 0.
		accum += Time.timeScale/Time.deltaTime;
		frames++;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			fpsLabel.text = System.String.Format("{0:F2}",fps);
			
			// Reset after each display, so every label value covers one interval of updateInterval
			// seconds.
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
