// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts,
// the host in example/ and the tests call. State is kept in fields; nothing is rendered, simulated
// or played. Quaternion keeps Euler angles only, and a rotation is not combined with its parent's.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Time
	{
		public static float frameTime, timeScale = 1;
		public static float deltaTime => frameTime * timeScale;
	}

	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName, openedURL;
		public static bool quitAsked;
		/// <summary>Set by the host, which builds the named scene's objects.</summary>
		public static Action<string> levelLoader;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			GameObject.loaded.Clear();
			levelLoader?.Invoke(name);
		}
		public static void OpenURL(string url) => openedURL = url;
		public static void Quit() => quitAsked = true;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	public enum ScreenOrientation { LandscapeRight }

	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class GameObject
	{
		/// <summary>The loaded scene's objects.</summary>
		public static readonly List<GameObject> loaded = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name, tag = "Untagged";
		public Transform transform;
		/// <summary>
		/// SetActive only flips this flag. A child of a hidden object stays active here and still
		/// gets the host's messages, whereas in Unity it is inactive in the hierarchy and gets no
		/// Update.
		/// </summary>
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			loaded.Add(this);
		}

		public GameObject gameObject => this;
		public AudioSource audio => GetComponent<AudioSource>();
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>A Transform added, such as a RectTransform, takes the place of the one before.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => loaded.Find(g => g.activeSelf && g.tag == tag);

		/// <summary>
		/// A method that no component has is silently skipped here, while Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour)
					component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
						?.Invoke(component, value == null ? null : new[] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Writes to standard output, so printed lines mix with the host's state lines; Unity sends
		/// them to its log instead.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		public Quaternion rotation { get => localRotation; set => localRotation = value; }

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>A new parent keeps the world position, as in the engine.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) => children[index];
		public void Rotate(float x, float y, float z) => localRotation.eulerAngles += new Vector3(x, y, z);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
	}

	public class Collider : Component { }

	public class SpriteRenderer : Component { }

	public class AudioClip { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		string playing;
		public void Play(string animation) => playing = animation;
		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}
		public bool IsPlaying(string name) => playing == name;
	}
}
