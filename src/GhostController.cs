/*
 * Runs the ghost simulation: every ghostUpdateIntervalSeconds the strength takes a random step
 * clamped to 0..1, and when it is above eventTreshold and enough time has passed, GhostEvent plays
 * a random clip at a randomised pitch, lowers the strength and fades in the word label. Once that
 * clip stops, Update calls GhostWord, which shows a random word that WordPicker also adds to the
 * history. Three pitch modifiers are kept between their limits, saved to PlayerPrefs and applied
 * to the labels and audio sources. Start publishes the instance through the static get field,
 * which GeigerCounter reads every frame.
 */
using UnityEngine;

public class GhostController : MonoBehaviour {

	[Tooltip("How often does the ghost strength update?")]
	public float ghostUpdateIntervalSeconds = 1f;
	private float strengthInterval;
	[Tooltip("How much does the ghost strength move per interval?")]
	public float ghostUpdateMoveStrength;

	/// <summary>
	/// Assigned in Start, so other scripts reading it before this Start has run see null.
	/// </summary>
	public static GhostController get;
	public bool debugStartEvent;
	public WordPicker wordPicker;
	public AudioSource ghostAudio;
	public AudioSource backgroundAudio;
	public CameraFlicker cameraFlicker;
	public GeigerCounter geigerCounter;
	public UILabel labelGhostWord;

	public AudioClip[] ghostClips;
	public float pitchMin = 0.8f;
	public float pitchMax = 1.2f;

	public int pitchModifierEVP;
	public int pitchModifierEVPMin = -5;
	public int pitchModifierEVPMax = 5;

	public int pitchModifierBG;
	public int pitchModifierBGMin = -5;
	public int pitchModifierBGMax = 5;

	public int pitchModifierSignal;
	public int pitchModifierSignalMin = -5;
	public int pitchModifierSignalMax = 5;

	public float pitchModifierStepBG = 0.025f;
	public float pitchModifierStepEVP = 0.025f;
	public float pitchModifierStepSignal = 0.025f;
	public UILabel labelSettingsEVP;
	public UILabel labelSettingsBG;
	public UILabel labelSettingsSignal;

	/// <summary>
	/// The interval step clamps it to 0..1, but GhostEvent's cost and DebugAddStrength change it
	/// without clamping, so it can leave that range until the next step.
	/// </summary>
	public float ghostStrength;
	[Tooltip("Ghost strength reduction when an event was triggered")]
	public float ghostEventCost;
	public float eventTreshold;	// treshold for starting an event
	public float flickerTreshold;
	public float chanceEventPercentage;	// event percentage chance per frame

	private float timeSinceLastEvent;
	public float minimumTimeBetweenEvents;
	public float maximumTimeBetweenEvents;

	private bool getGhostWord;

	void Start () 
	{
		get = this;
		labelGhostWord.text = "...";
		labelGhostWord.GetComponent<TweenAlpha>().PlayReverse();	// sets the label invisible
		LoadSettings();
	}

	void Update () 
	{
		strengthInterval += Time.deltaTime;
		if (strengthInterval > ghostUpdateIntervalSeconds)
		{
			// Random walk, e.g. strength 0.5 with move strength 0.1 lands anywhere from 0.4 to
			// 0.6; at 0.95 a step of +0.1 is clamped to 1.
			ghostStrength = Mathf.Clamp(ghostStrength + Random.Range(-ghostUpdateMoveStrength, ghostUpdateMoveStrength), 0, 1);
			strengthInterval = 0;
		}

		if (debugStartEvent)
		{
			debugStartEvent = false;
			GhostEvent();
		}

		timeSinceLastEvent += Time.deltaTime;
		// Below minimumTimeBetweenEvents nothing fires; between the minimum and maximum each frame
		// is a random roll; past the maximum an event is forced, as long as strength stays above
		// eventTreshold.
		if (ghostStrength > eventTreshold &&
			timeSinceLastEvent > minimumTimeBetweenEvents)
		{
			// check whether we should start an event
			if (timeSinceLastEvent < maximumTimeBetweenEvents)
			{
				// Random.Range with floats returns 1 to 100, so chanceEventPercentage 5 fires on
				// about (5 - 1) / 99, roughly 4%, of eligible frames, which makes the real rate
				// depend on the frame rate.
				if (Random.Range(1f, 100f) < chanceEventPercentage)
				{
					GhostEvent();
				}
			}
			else
			{
				// no events for quite a time, lets make sure it does something visible
				GhostEvent();
			}
		}

		// check whether the ghost is still talking and whether we have to print its word
		if (ghostAudio.isPlaying == false && getGhostWord == true)
		{
			// Runs once, after the clip GhostEvent started has finished, because GhostWord clears
			// getGhostWord.
			GhostWord();
		}
	}

	public void GhostEvent()
	{
		// Resetting here also restarts the timing window for the forced event in Update.
		timeSinceLastEvent = 0;
		// only do flicker and vibration on higher strength
		if (ghostStrength >= flickerTreshold)
		{
			cameraFlicker.GhostEvent();
			Handheld.Vibrate();
		}

		// Pitch range is shifted by modifier times step, e.g. modifier 2 with step 0.025 turns
		// 0.8..1.2 into 0.85..1.25.
		ghostAudio.pitch = Random.Range((pitchMin + pitchModifierEVP * pitchModifierStepEVP), (pitchMax + pitchModifierEVP * pitchModifierStepEVP));
		// The integer overload excludes the upper bound, so indices run 0..Length-1; the array
		// needs at least one clip.
		ghostAudio.clip = ghostClips[(Random.Range(0, ghostClips.Length))];
		ghostAudio.Play();

		ghostStrength -= ghostEventCost;

		labelGhostWord.GetComponent<TweenAlpha>().PlayForward();	// tween in the text
		getGhostWord = true;
	}

	public void DebugAddStrength()
	{
		Debug.Log("Debug: Adding 0.1 Strength");
		ghostStrength += 0.1f;
	}

	public void GhostWord()
	{
		// RandomWord also records the word and the current time in WordHistory, so every event
		// adds one history entry.
		labelGhostWord.text = wordPicker.RandomWord();
		// Resetting both effects makes the label appear again from the start with the new text.
		labelGhostWord.GetComponent<TweenAlpha>().ResetToBeginning();
		labelGhostWord.GetComponent<TypewriterEffect>().ResetToBeginning();
		getGhostWord = false;
	}


	/// <summary>
	/// Steps one at a time and holds at the limit, e.g. at pitchModifierSignalMax 5 it stays 5;
	/// each change is saved and applied at once.
	/// </summary>
	public void IncreasePitchSignal()
	{
		if (pitchModifierSignal < pitchModifierSignalMax)
			pitchModifierSignal++;
		else
			pitchModifierSignal = pitchModifierSignalMax;
		SaveSettings();
		// Plays one click so the new signal pitch can be heard straight away.
		geigerCounter.Play();
	}
	public void DecreasePitchSignal()
	{
		if (pitchModifierSignal > pitchModifierSignalMin)
			pitchModifierSignal--;
		else
			pitchModifierSignal = pitchModifierSignalMin;
		SaveSettings();
		geigerCounter.Play();
	}
	public void IncreasePitchEVP()
	{
		if (pitchModifierEVP < pitchModifierEVPMax)
			pitchModifierEVP++;
		else
			pitchModifierEVP = pitchModifierEVPMax;
		SaveSettings();
	}
	public void DecreasePitchEVP()
	{
		if (pitchModifierEVP > pitchModifierEVPMin)
			pitchModifierEVP--;
		else
			pitchModifierEVP = pitchModifierEVPMin;
		SaveSettings();
	}

	public void IncreasePitchBG()
	{
		if (pitchModifierBG < pitchModifierBGMax)
			pitchModifierBG++;
		else
			pitchModifierBG = pitchModifierBGMax;
		SaveSettings();
	}
	public void DecreasePitchBG()
	{
		if (pitchModifierBG > pitchModifierBGMin)
			pitchModifierBG--;
		else
			pitchModifierBG = pitchModifierBGMin;
		SaveSettings();
	}

	/// <summary>
	/// Writing the values also refreshes the labels and pitches through UpdateSettings, so the
	/// setters need no further call.
	/// </summary>
	public void SaveSettings()
	{
		PlayerPrefs.SetInt("pitch_bg", pitchModifierBG);
		PlayerPrefs.SetInt("pitch_evp", pitchModifierEVP);
		PlayerPrefs.SetInt("pitch_signal", pitchModifierSignal);
		UpdateSettings();
	}

	public void LoadSettings()
	{
		// Values are restored only when all three keys exist; otherwise the inspector values stay
		// and are still applied below.
		if (PlayerPrefs.HasKey("pitch_bg") &&
			PlayerPrefs.HasKey("pitch_evp") &&
			PlayerPrefs.HasKey("pitch_signal"))
		{
			pitchModifierBG = PlayerPrefs.GetInt("pitch_bg");
			pitchModifierEVP = PlayerPrefs.GetInt("pitch_evp");
			pitchModifierSignal = PlayerPrefs.GetInt("pitch_signal");
		}
		UpdateSettings();
	}

	public void UpdateSettings()
	{
		labelSettingsBG.text = pitchModifierBG.ToString();
		labelSettingsEVP.text = pitchModifierEVP.ToString();
		labelSettingsSignal.text = pitchModifierSignal.ToString();

		if (pitchModifierBG < 0)
			labelSettingsBG.text += " ";
		if (pitchModifierEVP < 0)
			labelSettingsEVP.text += " ";
		if (pitchModifierSignal < 0)
			labelSettingsSignal.text += " ";

		// e.g. pitchModifierBG -2 with step 0.025 gives pitch 0.95.
		backgroundAudio.pitch = 1 + pitchModifierBG * pitchModifierStepBG;
		// Signal pitch is based on 0.8, not 1, e.g. modifier 3 with step 0.025 gives 0.875.
		geigerCounter.GetComponent<AudioSource>().pitch = 0.8f + (pitchModifierSignal * pitchModifierStepSignal);
	}

}
