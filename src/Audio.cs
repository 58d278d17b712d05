using UnityEngine;

// Provide an array of gameobjects (games sprites)
// and the audio spectrum data
public class Audio : MonoBehaviour 
{

	/// <summary>
	/// Drives two sets of eight columns from 64-bin spectra of the music and ghost sources, and
	/// fades in the music volume.
	/// </summary>
	public FPSController fpsController;


	// Reference to background music source
	public AudioSource audioBackground;

	public AudioSource audioGhost;

	// Define our audio buckets to use in the sprites
	private float[] averageAudioBG = new float[8];
	private float[] averageAudioGhost = new float[8];

	// How often do we check the audio data-set?
	// We want this high for fluidity but also want to conserve CPU cyles
	public float updateInterval;
	public float updateIntervalNormal;
	public float updateIntervalEnergySaving;
	/// <summary>
	/// Accumulates time; spectrum columns refresh only when it reaches updateInterval, e.g. 0.1
	/// seconds gives ten refreshes per second.
	/// </summary>
	private float updateTimer;


	// Array to hold our columns
	public GameObject[] audioBackgroundColumns;
	public GameObject[] audioGhostColumns;
	
	// How high will the columns grow?
	public float columnMaxScaleY;

	// Colors
	public Color colorBackgroundMax;
	public Color colorBackgroundMin;
	public Color colorGhostMax;
	public Color colorGhostMin;

	// Music Volume
	public float volumeBGMin;
	public float volumeBGMax;

	// Scales from low to high frequencies
	public float spectrumMultiplierBG;
	public float spectrumMultiplierGhost;

	// Fade in audio, time in seconds
	public float fadeInDelay = 3.5f;

	private bool fadedIn = false;

	float fadeInDelayTimer;


	void Start()
	{
		
	}

	// Main audio reaction
	void Update () 
	{
		// Check energy saving mode
		if (fpsController.energySaving) 
		{
			updateInterval = updateIntervalEnergySaving;
		} 
		else 
		{
			updateInterval = updateIntervalNormal;
		}
		

		if (!fadedIn) 
		{
			fadeInDelayTimer += Time.deltaTime;
			// Music waits fadeInDelay seconds, then rises by 0.15 per second until it reaches the
			// level set by ghost strength.
			if (fadeInDelayTimer >= fadeInDelay) 
			{
				// Fade in music
				audioBackground.volume += Time.deltaTime * 0.15f;

				// Remove upon reaching target volume
				if (audioBackground.volume >= (volumeBGMin + (volumeBGMax - volumeBGMin) * GhostController.get.ghostStrength)) 
				{
					// Once faded in, volume follows ghost strength directly, e.g. min 0.2, max 1,
					// strength 0.5 gives 0.6.
					fadedIn = true;
				}
			}
		}
		// Set instantly
		else 
		{
			// Adjust BG music volume
			audioBackground.volume = volumeBGMin + (volumeBGMax - volumeBGMin) * GhostController.get.ghostStrength;
		}
			

		updateTimer += Time.deltaTime;
		if (updateTimer >= updateInterval) 
		{

			// Uses FFT data (size 64) to determine size of sprites/squares on x-axis (left to right)


			float[] spectrum = audioBackground.GetSpectrumData (64, 0, FFTWindow.Rectangular);
			for (int i = 1; i <= 64; i++) 
			{
				if (i > 0 && i <= 8) 
				{
					averageAudioBG [0] += spectrum [i - 1];
				}

				if (i > 8 && i <= 16) 
				{
					averageAudioBG [1] += spectrum [i - 1];
				}

				
				if (i > 16 && i <= 24) 
				{
					averageAudioBG [2] += spectrum [i - 1];
				}

				
				if (i > 24 && i <= 32) 
				{
					averageAudioBG [3] += spectrum [i - 1];
				}

				
				if (i > 32 && i <= 40) 
				{
					averageAudioBG [4] += spectrum [i - 1];
				}

				
				if (i > 40 && i <= 48) 
				{
					averageAudioBG [5] += spectrum [i - 1];
				}

				
				if (i > 48 && i <= 56) 
				{
					averageAudioBG [6] += spectrum [i - 1];
				}

				
				if (i > 56 && i <= 64) 
				{
					averageAudioBG [7] += spectrum [i - 1];
				}


			}

			// When the ghost clip is silent its buckets stay zero, since they are cleared after
			// each refresh.
			if (audioGhost.isPlaying) 
			{
				float[] spectrumGhost = audioGhost.GetSpectrumData (64, 0, FFTWindow.Rectangular);
				for (int i = 1; i <= 64; i++) 
				{
					// Ghost buckets are filled in reverse, so bucket 7 holds the lowest
					// frequencies and bucket 0 the highest.
					if (i > 0 && i <= 8) 
					{
						averageAudioGhost [7] += spectrumGhost [i - 1];
					}

					if (i > 8 && i <= 16) 
					{
						averageAudioGhost [6] += spectrumGhost [i - 1];
					}

					
					if (i > 16 && i <= 24) 
					{
						averageAudioGhost [5] += spectrumGhost [i - 1];
					}

					
					if (i > 24 && i <= 32) 
					{
						averageAudioGhost [4] += spectrumGhost [i - 1];
					}

					
					if (i > 32 && i <= 40) 
					{
						averageAudioGhost [3] += spectrumGhost [i - 1];
					}

					
					if (i > 40 && i <= 48) 
					{
						averageAudioGhost [2] += spectrumGhost [i - 1];
					}

					
					if (i > 48 && i <= 56) 
					{
						averageAudioGhost [1] += spectrumGhost [i - 1];
					}

					
					if (i > 56 && i <= 64) 
					{
						averageAudioGhost [0] += spectrumGhost [i - 1];
					}

				}
			}

			// The loop indexes ghost columns by the background column index, so audioGhostColumns
			// needs at least as many entries as audioBackgroundColumns, and both no more than
			// eight.
			int j = 0;
			// Apply values to our GameObjects (the sprites)
			foreach (GameObject obj in audioBackgroundColumns) 
			{				
				GameObject objGhost = audioGhostColumns [j];


				float newScaleGhost = Mathf.Clamp (averageAudioGhost [j] * spectrumMultiplierGhost, 0f, 1f);
				float newScaleBG = Mathf.Clamp (averageAudioBG [j] * spectrumMultiplierBG, 0f, 1f);

				j++;

				// Don't show before fading in is complete
				if (fadedIn) 
				{
					obj.transform.localScale = new Vector3 (obj.transform.localScale.x, columnMaxScaleY * (newScaleBG), obj.transform.localScale.z);
									
					objGhost.transform.localScale = new Vector3 (objGhost.transform.localScale.x, columnMaxScaleY * (newScaleGhost), objGhost.transform.localScale.z);
				}
				else 
				{
					obj.transform.localScale = new Vector3 (obj.transform.localScale.x, columnMaxScaleY * 0f, obj.transform.localScale.z);
									
					objGhost.transform.localScale = new Vector3 (objGhost.transform.localScale.x, columnMaxScaleY * 0f, objGhost.transform.localScale.z);
				}


			// Squaring makes colour lag height, e.g. a half-height column is lerped only a quarter
			// towards the max colour.
			float newSizeBG = (newScaleBG) * (newScaleBG);
				Color lerpedColorBG = Color.Lerp(colorBackgroundMin, colorBackgroundMax, newSizeBG);
				obj.GetComponent<UISprite>().color = lerpedColorBG;

				float newSizeGhost = (newScaleGhost) * (newScaleGhost);
				Color lerpedColorGhost = Color.Lerp(colorGhostMin, colorGhostMax, newSizeGhost);
				objGhost.GetComponent<UISprite>().color = lerpedColorGhost;

			}
						
			// Buckets are sums, not running averages, so they must be cleared after each refresh
			// or they grow without bound.
			System.Array.Clear (averageAudioBG, 0, averageAudioBG.Length);
			System.Array.Clear (averageAudioGhost, 0, averageAudioGhost.Length);

			updateTimer = 0f;
		}
	}
}
