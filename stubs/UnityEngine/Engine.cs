// Stand-in for the Unity engine (UnityEngine): time, prefs, application, screen, input, logging,
// box physics, and plain audio, animation, wheel and device-bridge components. No sound is made
// and no rigid body moves by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
		public static int frameCount;
	}

	// Kept in memory; once the host opens a file, read from it and written to it on each change, as
	// Unity keeps them on disk between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('\t');
				ints[pair[0]] = int.Parse(pair[1]);
			}
		}

		static void Save()
		{
			if (file == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, ints.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static void SetInt(string key, int value)
		{
			if (ints.TryGetValue(key, out int old) && old == value) return;
			ints[key] = value;
			Save();
		}

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void DeleteAll()
		{
			ints.Clear();
			Save();
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel = -1;

		public static string loadedLevelName { get { return Host.sceneNames[loadedLevel]; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Host.pendingLevel = index; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width { get { return Size(960); } }
		public static int height { get { return Size(640); } }

		// As in Unity, a script may not read the screen while it is being constructed.
		static int Size(int pixels)
		{
			if (Host.constructing) throw new InvalidOperationException("Screen can't be read in a script's constructor or field initializer; read it in Awake or Start");
			return pixels;
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	// Set by the host; a button's Down and Up last one frame.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool[] mouseButton = new bool[3], mouseButtonDown = new bool[3], mouseButtonUp = new bool[3];
		public static Touch[] touches = new Touch[0];

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		public static bool GetMouseButton(int button) { return mouseButton[button]; }

		public static bool GetMouseButtonDown(int button) { return mouseButtonDown[button]; }

		public static bool GetMouseButtonUp(int button) { return mouseButtonUp[button]; }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Writes to standard output; with collapse set, a run of one message prints once with its count.
	public static class Debug
	{
		public static bool collapse;
		static string last;
		static int repeats;

		public static void Log(object message)
		{
			string line = "" + message;
			if (collapse && line == last)
			{
				repeats++;
				return;
			}
			if (repeats > 0) Console.WriteLine("(repeated " + repeats + " times)");
			last = line;
			repeats = 0;
			Console.WriteLine(line);
		}
	}

	// The game ships no resources, so nothing is found.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) { return null; }
	}

	// An axis-aligned box around the object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) / 2f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		// Distance along the ray to the box, or -1; a ray that starts inside the box does not hit it.
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			Vector3 low = transform.position - size / 2f, high = transform.position + size / 2f;
			float near = 0f, far = float.MaxValue;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= origin[i] > low[i] && origin[i] < high[i];
				if (Math.Abs(direction[i]) < 1e-6f)
				{
					if (origin[i] < low[i] || origin[i] > high[i]) return -1f;
					continue;
				}
				float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return inside || near > far ? -1f : near;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest active box along the ray within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Host.Colliders())
			{
				float d = c.Enter(origin, direction.normalized);
				if (d >= 0f && d <= hitInfo.distance)
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public bool freezeRotation;
	}

	public class WheelCollider : Component
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	// Keeps what it would play: the clip's state and a count of one-shots.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, isPlaying;
		public float pitch = 1f;
		public int oneShots;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { oneShots++; }
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public bool Play() { return isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	// The bridge to Android's Java classes: with no device, each call is logged.
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + className + "." + methodName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
