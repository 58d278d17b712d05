// Stand-in for the Unity engine, which is not here: only the engine types and members that the
// scripts call, and a plain player loop (Engine) that the host drives frame by frame. Nothing is
// rendered, and the device's browser, store and vibrator each print a line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes effect at once: a destroyed object is inactive and gone from the scene, a destroyed
		// component gets no more calls.
		public static void Destroy(Object obj)
		{
			// Unity delays the actual destruction until after the current Update loop and calls
			// OnDestroy. This stub does both removals at once and calls nothing.
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.SetActive(false);
				Engine.objects.Remove(go);
			}
			else
			{
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				Engine.behaviours.Remove(component as MonoBehaviour);
			}
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts,
			// which never happens here.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake and OnEnable as soon as a script is added. This stub calls
			// neither; only Start and Update run, from Engine.Frame.
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.behaviours.Add(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method, whatever its visibility, on each component of an active object.
		public void SendMessage(string methodName)
		{
			if (activeInHierarchy)
			{
				// Unity's default SendMessage logs an error when no component has the method. This
				// stub skips such components silently.
				foreach (Component component in components.ToArray())
				{
					Engine.Call(component, methodName);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localPosition;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield at once, then one step a frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.coroutines.Add(routine);
			}
		}
	}

	// The player loop: what the engine does each frame for the scene's components.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		public static bool running;

		// A new start of the player: an empty scene, the clock at zero and the player values read
		// back from the file.
		public static void Reset(string prefsFile)
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			Time.time = 0f;
			Application.targetFrameRate = -1;
			Screen.sleepTimeout = -2;	// the device's own setting
			Debug.isDebugBuild = true;
			PlayerPrefs.Load(prefsFile);
			running = true;
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started && IsActive(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && IsActive(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (IEnumerator routine in coroutines.ToArray())
			{
				// Whatever the routine yields is ignored, so each yield waits exactly one frame.
				// In Unity, WaitForSeconds and similar yields wait for their own condition.
				if (!routine.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
			Input.keysDown.Clear();
		}

		static bool IsActive(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviours.Contains(behaviour);
		}

		internal static void Call(object target, string methodName)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override string ToString()
		{
			return string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public struct Rect
	{
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Lerp(float from, float to, float t)
		{
			return from + (to - from) * Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		// The top is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1f;

		public static float deltaTime
		{
			// A fixed step of 1/60 or 1/targetFrameRate that ignores timeScale. Unity measures the
			// real frame time and scales it by timeScale.
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
		}
	}

	// Values in memory, kept in one file between starts.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('\t');
					values[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1]);
				}
			}
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value)));
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString(string key)
		{
			return values.ContainsKey(key) ? values[key] : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public class Compass
	{
		public Vector3 rawVector;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static Compass compass = new Compass();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();	// down during the next frame

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class SystemInfo
	{
		public static bool supportsAccelerometer = true;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.running = false;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Browser opens " + url);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("Device vibrates");
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
		public float[] samples;
		public int frequency;

		public AudioClip(string name, float[] samples, int frequency)
		{
			this.name = name;
			this.samples = samples;
			this.frequency = frequency;
		}

		public float length
		{
			get { return (float)samples.Length / frequency; }
		}
	}

	public enum FFTWindow
	{
		Rectangular
	}

	// Plays in game time: the play position is the time since Play() times the pitch.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		float playStart = float.NaN;

		public void Play()
		{
			playStart = Time.time;
		}

		float position
		{
			get { return (Time.time - playStart) * pitch; }
		}

		public bool isPlaying
		{
			get { return clip != null && position >= 0f && (loop || position < clip.length); }
		}

		// Magnitudes of a plain DFT over 2n samples from the play position; silence gives zeros.
		public float[] GetSpectrumData(int n, int channel, FFTWindow window)
		{
			// channel and window are ignored, and any n works. Unity applies the chosen window and
			// requires n to be a power of two from 64 to 8192.
			float[] spectrum = new float[n];
			if (!isPlaying)
			{
				return spectrum;
			}
			int start = (int)(position * clip.frequency);
			for (int k = 0; k < n; k++)
			{
				double re = 0, im = 0;
				for (int i = 0; i < 2 * n; i++)
				{
					int index = loop ? (start + i) % clip.samples.Length : start + i;
					float sample = index < clip.samples.Length ? clip.samples[index] : 0f;
					re += sample * Math.Cos(Math.PI * k * i / n);
					im -= sample * Math.Sin(Math.PI * k * i / n);
				}
				spectrum[k] = (float)(Math.Sqrt(re * re + im * im) / n);
			}
			return spectrum;
		}
	}

	// Fetches file:// and http:// URLs; text or error wait for the answer.
	public class WWW
	{
		Task<string> request;

		public WWW(string url)
		{
			Uri uri = new Uri(url);
			request = uri.IsFile ? File.ReadAllTextAsync(uri.LocalPath) : new HttpClient().GetStringAsync(uri);
		}

		public string text
		{
			get { return error == null ? request.Result : null; }
		}

		public string error
		{
			get
			{
				try
				{
					request.Wait();
					return null;
				}
				catch (AggregateException e)
				{
					return e.InnerException.Message;
				}
			}
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
	public class ExecuteInEditModeAttribute : Attribute
	{
	}
}
