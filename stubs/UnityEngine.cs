// Stand-in for the Unity engine: objects, components, input, raycasts, PlayerPrefs and assets, driven by Engine's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.Doomed.Add(obj);
		}

		/// <summary>
		/// Only a GameObject original works here; Unity's Instantiate also clones components and
		/// other Objects.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject g = original as GameObject;
			GameObject copy = Engine.Copy(g, null, position - g.transform.position);
			copy.name = g.name + "(Clone)";
			Engine.AwakeAll();
			return copy as T;
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.AwakeAll();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			T c = GetComponent<T>();
			return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T>();
		}

		public static GameObject Find(string name)
		{
			// The whole name is matched and the last created match wins; Unity also reads a name
			// with '/' as a hierarchy path.
			return Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.Objects.LastOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		internal Component Copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour m) m.awoken = m.started = false;
			if (c is Animator a) a.parameters = new Dictionary<string, object>(a.parameters);
			return c;
		}
		public override string ToString() { return GetType().Name; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public override string ToString() { return GetType().Name + (enabled ? "" : "(disabled)"); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName)
		{
			Engine.Start(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Behaviour
	{
		const float fieldOfView = 60f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The field of view is fixed at 60 degrees and the camera's rotation is ignored, so
			// rays always look along +z; the direction is not normalized, unlike Unity's Ray.
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) * t, (position.y - Screen.height / 2f) * t, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Only enabled BoxColliders count, as axis-aligned boxes around the object's position;
			// unlike Unity, a box holding the ray origin is hit at distance 0.
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.Objects.Where(o => o.activeInHierarchy))
			{
				foreach (BoxCollider box in g.GetComponents<BoxCollider>().Where(b => b.enabled))
				{
					float near = 0, far = float.MaxValue;
					for (int i = 0; i < 3; i++)
					{
						float low = g.transform.position[i] - box.size[i] / 2 - ray.origin[i];
						float high = low + box.size[i];
						if (ray.direction[i] == 0)
						{
							if (low > 0 || high < 0) far = -1;
							continue;
						}
						float a = low / ray.direction[i], b = high / ray.direction[i];
						near = Math.Max(near, Math.Min(a, b));
						far = Math.Min(far, Math.Max(a, b));
					}
					if (near <= far && near < nearest)
					{
						nearest = near;
						hit.collider = box;
						hit.point = ray.origin + ray.direction * near;
					}
				}
			}
			return hit.collider != null;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>
		/// The trigger stays set until overwritten, whereas Unity clears it when a transition uses
		/// it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public override string ToString()
		{
			return "Animator(speed " + speed + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)) + ")";
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play() { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (!mute) Engine.Print("sound: " + clip); }
		/// <summary>
		/// Stop does nothing here, whereas Unity halts the source's playback.
		/// </summary>
		public void Stop() { }
		public override string ToString() { return "AudioSource(" + clip + (mute ? " muted" : "") + ")"; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public override string ToString() { return "SpriteRenderer(" + sprite + ")"; }
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	public enum KeyCode { None, Escape, Return }

	public static class Input
	{
		internal static Touch touch;
		internal static bool fire1;
		internal static KeyCode key;
		public static int touchCount;
		public static Vector3 mousePosition;
		/// <summary>
		/// The index is ignored here, whereas Unity returns the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) { return touch; }
		public static bool GetButton(string buttonName) { return fire1 && buttonName == "Fire1"; }
		public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get { return Engine.Order.IndexOf(Engine.Scene); } }
		public static void OpenURL(string url) { Engine.Print("url: " + url); }
		public static void Quit() { Engine.Print("quit"); Engine.Quit = true; }
		public static void LoadLevel(string name) { Engine.Next = name; }
		public static void LoadLevel(int index) { Engine.Next = Engine.Order[index]; }
	}

	public static class PlayerPrefs
	{
		internal static string file = "player.prefs";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}

		internal static void Open(string path) { file = path; prefs = null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out int v) ? v : defaultValue; }
		/// <summary>
		/// Each SetInt writes the file at once, whereas Unity keeps changes until Save or a normal
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Engine.Assets.TryGetValue(path, out Object asset);
			return asset;
		}

		/// <summary>
		/// Does nothing here, whereas Unity unloads assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Button : Behaviour { }

	public class Scrollbar : Behaviour
	{
		public float value;
		public override string ToString() { return "Scrollbar(" + value + ")"; }
	}

	public class Text : Behaviour
	{
		public string text = "";
		public override string ToString() { return "Text(" + text + ")"; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.Next = sceneName; }
	}
}
