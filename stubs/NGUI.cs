// Stand-in for NGUI, the UI library, which is not here: a small working replacement with only the
// widgets and members that the scripts and the scene use. Nothing is drawn; the host prints what
// the widgets hold.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
}

// Runs its onClick list on the OnClick message, which is how a scene wires a button to its handler.
public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<System.Action> onClick = new List<System.Action>();

	void OnClick()
	{
		foreach (System.Action action in onClick)
		{
			action();
		}
	}
}

// Plays its clip when its button is tapped, or when Play is called.
public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;

	void OnClick()
	{
		Play();
	}

	public void Play()
	{
		System.Console.WriteLine("Sound plays " + audioClip.name);
	}
}

// Moves its factor from 0 to 1 (forward) or back over duration seconds of game time while enabled,
// then disables itself.
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	float direction = 1f;

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1f;
		enabled = true;
	}

	// Rewinds and plays again from the start.
	public void ResetToBeginning()
	{
		enabled = true;
		tweenFactor = direction > 0f ? 0f : 1f;
		Sample();
	}

	void Update()
	{
		tweenFactor = Mathf.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample();
		if (tweenFactor == (direction > 0f ? 1f : 0f))
		{
			enabled = false;
		}
	}

	protected virtual void Sample()
	{
	}
}

// Sets the alpha of its widget between from and to.
public class TweenAlpha : UITweener
{
	public float from;
	public float to = 1f;

	protected override void Sample()
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, tweenFactor);
	}
}

// Reveals its label's text a few characters a second.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	string fullText;
	float shown;

	public void ResetToBeginning()
	{
		fullText = GetComponent<UILabel>().text;
		shown = 0f;
	}

	void Update()
	{
		if (fullText != null)
		{
			shown += Time.deltaTime * charsPerSecond;
			int count = System.Math.Min((int)shown, fullText.Length);
			GetComponent<UILabel>().text = fullText.Substring(0, count);
			if (count == fullText.Length)
			{
				fullText = null;
			}
		}
	}
}

public class UIRoot : MonoBehaviour
{
	public int activeHeight
	{
		get { return Screen.height; }
	}
}
