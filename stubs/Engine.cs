// Stand-in for the Unity player: scenes and prefabs by name, the frame loop, coroutines and one frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60f;
		public static TextWriter Out = Console.Out;
		public static bool Quit;
		public static string Scene;
		internal static string Next;
		internal static List<string> Order = new List<string>();
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Object> Doomed = new List<Object>();
		internal static List<Routine> Routines = new List<Routine>();
		internal static Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		static Dictionary<string, Action> layouts = new Dictionary<string, Action>();
		static double clock;

		public static void Print(string line) { Out.WriteLine(line); }

		public static void Layout(string scene, Action build)
		{
			if (!layouts.ContainsKey(scene)) Order.Add(scene);
			layouts[scene] = build;
		}

		public static void Asset(string path, Object asset)
		{
			if (asset is GameObject prefab) Remove(prefab);
			Assets[path] = asset;
		}

		public static void Reset(string prefsFile)
		{
			Objects.Clear();
			Routines.Clear();
			Doomed.Clear();
			Next = Scene = null;
			Quit = false;
			Time.timeScale = 1f;
			clock = 0;
			Screen.width = 1080;
			Screen.height = 1920;
			File.Delete(prefsFile);
			PlayerPrefs.Open(prefsFile);
		}

		public static void Load(string scene)
		{
			if (!layouts.ContainsKey(scene))
			{
				Print("no scene: " + scene);
				return;
			}
			foreach (GameObject g in Objects) g.destroyed = true;
			Objects.Clear();
			Routines.Clear();
			Scene = scene;
			Print("scene: " + scene);
			layouts[scene]();
			AwakeAll();
		}

		public static void Touch(Vector3 position)
		{
			Input.touchCount = 1;
			Input.touch = new Touch { phase = TouchPhase.Began, position = position };
		}

		public static void Click(Vector3 position)
		{
			Input.mousePosition = position;
			Input.fire1 = true;
		}

		public static void Key(KeyCode key) { Input.key = key; }

		public static void Send(string objectName, string methodName)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null) Print("no object: " + objectName);
			else g.SendMessage(methodName);
		}

		public static void Wait(float seconds)
		{
			for (float left = seconds; left > 0; left -= Step * (Time.timeScale > 0 ? Time.timeScale : 1)) Frame();
		}

		public static void Frame()
		{
			clock += Step * Time.timeScale;
			foreach (GameObject g in Objects.ToArray())
			{
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!g.activeInHierarchy || !m.enabled || g.destroyed) continue;
					if (!m.started)
					{
						m.started = true;
						Call(m, "Start");
					}
					Call(m, "Update");
				}
			}
			foreach (Routine r in Routines.ToArray()) if (r.until <= clock + 1e-6) r.Resume();
			// Only GameObjects in Doomed are removed here; any other Object queued there is just
			// cleared from the list. This is unlike Unity, where destroying a component takes it
			// off its GameObject.
			foreach (GameObject g in Doomed.OfType<GameObject>()) Remove(g);
			Doomed.Clear();
			Input.touchCount = 0;
			Input.fire1 = false;
			Input.key = KeyCode.None;
			if (Next != null)
			{
				string scene = Next;
				Next = null;
				Load(scene);
			}
		}

		public static void Show()
		{
			Print("screen " + Screen.width + "x" + Screen.height + (Time.timeScale != 1 ? " timeScale " + Time.timeScale : ""));
			foreach (GameObject g in Objects.Where(o => o.activeInHierarchy))
				Print(g.name + " [" + g.tag + "] " + g.transform.position + string.Concat(g.components.Skip(1).Select(c => " " + c)));
		}

		internal static object Call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 0);
			try
			{
				return method == null ? null : method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Print("exception: " + e.InnerException);
				return null;
			}
		}

		internal static void AwakeAll()
		{
			foreach (GameObject g in Objects.ToArray())
			{
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (m.awoken || !g.activeInHierarchy) continue;
					m.awoken = true;
					Call(m, "Awake");
				}
			}
		}

		internal static GameObject Copy(GameObject original, Transform parent, Vector3 offset)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = original.transform.position + offset;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Skip(1)) copy.components.Add(c.Copy(copy));
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, offset);
			return copy;
		}

		internal static void Start(MonoBehaviour owner, string methodName)
		{
			IEnumerator e = Call(owner, methodName) as IEnumerator;
			if (e == null) return;
			Routine r = new Routine { owner = owner, name = methodName, e = e };
			Routines.Add(r);
			r.Resume();
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			Objects.Remove(g);
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator e;
			internal double until;

			internal void Resume()
			{
				if (!Routines.Contains(this)) return;
				GameObject g = owner.gameObject;
				bool more = false;
				try
				{
					more = !g.destroyed && g.activeInHierarchy && e.MoveNext();
				}
				catch (Exception x)
				{
					Print("exception: " + x);
				}
				if (!more) Routines.Remove(this);
				else until = clock + (e.Current is WaitForSeconds w ? w.seconds : Step * Time.timeScale);
			}
		}
	}
}
