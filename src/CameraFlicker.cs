using UnityEngine;

/// <summary>
/// For a random 0.5 to 1 second after a ghost event, sets random lens distortion and colour shift
/// each frame, then resets.
/// </summary>
public class CameraFlicker : MonoBehaviour 
{
	// Attached CA and Distortion script
	LensCAAndDistortion cameraShader;
	
	// Length of camera distortion
	public float distortDurationMin = 0.5f;
	public float distortDurationMax = 1f;
	private float distortRemain;

	// Debugging
	public bool _DebugDistort;

	// Distortion effect
	public float distortionStrength;

	// Colorshift effect
	public float colorShiftStrength;

	// Use this for initialization
	void Start () 
	{
		// Get lens and distortion script
		cameraShader = GetComponent <LensCAAndDistortion> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_DebugDistort) 
		{
			GhostEvent ();
			_DebugDistort = false;
		}

		// Distorting?
		if (distortRemain > 0) 
		{
			Distort ();
		} 
		// Reset normal view
		else 
		{
			// Reset runs every frame when idle, so the lens effect stays disabled outside events.
			Reset ();
		}

	}

	// Called by ghostcontroller on ghost event about to happen
	public void GhostEvent()
	{
		// Set length of one distortion
		distortRemain = UnityEngine.Random.Range (distortDurationMin, distortDurationMax);
	}

	/// <summary>
	/// Values are drawn anew each frame, giving a jitter rather than a steady warp.
	/// </summary>
	public void Distort()
	{
		// Countdown
		distortRemain -= Time.deltaTime;

		// Check if enabled
		if (!cameraShader.enabled) 
		{
			cameraShader.enabled = true;
		}

		// Modify distortion randomly within set strengths
		cameraShader.BarrelDistortion = Random.Range (-distortionStrength, distortionStrength);
		cameraShader.RedCyan = Random.Range (-colorShiftStrength, colorShiftStrength);
		cameraShader.GreenMagenta = Random.Range (-colorShiftStrength, colorShiftStrength);
		cameraShader.BlueYellow = Random.Range (-colorShiftStrength, colorShiftStrength);
	}

	// Stop distortion
	public void Reset()
	{
		// Reset all effects to zero
		cameraShader.BarrelDistortion = 0;
		cameraShader.RedCyan = 0;
		cameraShader.BlueYellow = 0;
		cameraShader.GreenMagenta = 0;

		// Turn camera shader off
		cameraShader.enabled = false;
	}
}
