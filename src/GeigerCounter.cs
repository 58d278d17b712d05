/*
 * Plays a click at a rate that follows GhostController.get.ghostStrength: once strength reaches
 * geigerTreshold, Update adds up frame time and plays the AudioSource when the total passes an
 * interval that shrinks as strength rises, then starts counting again from zero.
 */
using UnityEngine;

public class GeigerCounter : MonoBehaviour {

	public AudioClip geigerClick;
	public float geigerPerSecondMax;
	public float geigerPerSecondStrong;
	private float counter;
	public float geigerTreshold;
	public float geigerStrongTreshold;
	public bool geigerEnabled = true;

	void Start () {
		GetComponent<AudioSource>().clip = geigerClick;
	}

	void Update()
	{
		if (geigerEnabled && GhostController.get.ghostStrength >= geigerTreshold)
		{
			counter += Time.deltaTime;
			// Interval is one over rate times strength, e.g. geigerPerSecondMax 10 at strength 0.5
			// gives 1 / (10 * 0.5) = 0.2 s; at or above geigerStrongTreshold the strong rate is
			// used instead.
			float interval = 1f / (geigerPerSecondMax * GhostController.get.ghostStrength);
			if (GhostController.get.ghostStrength >= geigerStrongTreshold)
				interval = 1f / (geigerPerSecondStrong * GhostController.get.ghostStrength);

			if (counter > interval)
			{
				GetComponent<AudioSource>().Play();
				counter = 0;
			}
		}
	}

	/// <summary>
	/// Flips the component's enabled flag, which stops or resumes Unity's Update calls, and returns
	/// the new state; geigerEnabled is not touched.
	/// </summary>
	public bool SwitchOnOff()
	{
		if (enabled)
		{
			enabled = false;
			return false;
		}
		enabled = true;
		return true;
	}

	public void Play()
	{
		GetComponent<AudioSource>().Play();
	}
}
