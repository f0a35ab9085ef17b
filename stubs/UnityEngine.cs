// Stand-in for the Unity engine: the members that the game calls, and a small player that runs its scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Here only null gives false; in Unity a destroyed object also gives false.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		/// <summary>
		/// Destroy acts at once in this stub; Unity destroys at the end of the frame.
		/// </summary>
		public static void Destroy(GameObject g)
		{
			g.transform.parent = null;
			Player.objects.Remove(g);
		}
	}

	public class GameObject : Object
	{
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.objects.Where(g => g.tag == tag).ToArray();

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Player.Send(c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string method, float time) => Player.invokes.Add((this, method, Time.time + time));
		public void CancelInvoke() => Player.invokes.RemoveAll(i => i.script == this);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new();
		public Vector3 localPosition, localEulerAngles, localScale = new(1, 1, 1);
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(float x, float y, float z) => localEulerAngles = new(localEulerAngles.x + x, localEulerAngles.y + y, localEulerAngles.z + z);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
	}

	public record struct Color32(byte r, byte g, byte b, byte a);

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() => isPlaying = clip;
		public void Stop() => isPlaying = false;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float DeltaAngle(float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at 1/60 here, while Unity measures each frame.
		/// </summary>
		public static float time, deltaTime = 1 / 60f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool tap, back;
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && back;
		public static bool GetMouseButtonDown(int button) => button == 0 && tap;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static bool fullScreen;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool hasQuit;
		public static string openedURL;
		/// <summary>
		/// Quit here only sets a flag that the program loop reads; in Unity it closes the player.
		/// </summary>
		public static void Quit() => hasQuit = true;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("open " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		/// <summary>
		/// Values are kept only in memory and lost when the process ends; Unity saves them to disk.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	// Runs the scripts frame by frame, with the input the caller gives.
	public static class Player
	{
		internal static List<GameObject> objects = new();
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new();

		internal static void Send(Component c, string message, params object[] args) =>
			c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

		static MonoBehaviour[] Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
		}

		public static void Frame(bool tap = false, bool back = false)
		{
			(Input.tap, Input.back) = (tap, back);
			Time.time += Time.deltaTime;
			foreach (var s in Scripts().Where(s => s.gameObject.activeSelf && s.enabled))
			{
				if (!s.started)
				{
					s.started = true;
					Send(s, "Start");
				}
				Send(s, "Update");
			}
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToArray())
				if (invokes.Remove(i))
					Send(i.script, i.method);
		}

		public static void Pause(bool paused)
		{
			foreach (var s in Scripts())
				Send(s, "OnApplicationPause", paused);
		}
	}
}
