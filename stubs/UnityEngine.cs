/*
 * Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
 * and the host call, under Unity's names, each doing the engine's work in its plainest form.
 * Nothing is drawn or heard: sounds and pages are printed. Engine holds the frame loop and the
 * loaded scene, which the host (host/) builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object {
		public string name;
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object {
		public bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent (string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		// Calls the method of that name on each of the object's scripts, as Unity sends messages.
		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray())
				c.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(c, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal int stage; // 0 before Awake, 1 before Start, 2 after
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public AudioSource audio { get { return (AudioSource) GetComponent("AudioSource"); } }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step(routine);
		}

		public static void print (object message) { Console.WriteLine(message); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Vector2 {
		public float x, y;
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Quaternion { }

	public static class Mathf {
		public static float Clamp (float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// The state of the current frame, which the host sets.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown, button, buttonUp;
		public static KeyCode keyDown;
		public static bool GetMouseButtonDown (int b) { return buttonDown; }
		public static bool GetMouseButton (int b) { return button; }
		public static bool GetMouseButtonUp (int b) { return buttonUp; }
		public static bool GetKeyDown (KeyCode key) { return keyDown == key; }
	}

	public static class Screen {
		public static int width, height;
	}

	public class Camera : Component {
		public static Camera main;
		public float orthographicSize;

		// An orthographic camera sees 2 * orthographicSize world units across the screen's height.
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			float pixelsPerUnit = Screen.height / (2 * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixelsPerUnit, Screen.height / 2f + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
		}
	}

	public static class Time {
		public static float timeScale = 1, time, deltaTime;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Application {
		public static int loadedLevel { get { return Array.IndexOf(Engine.levels, Engine.loaded); } }
		public static void LoadLevel (string name) { Engine.next = name; }
		public static void LoadLevel (int index) { Engine.next = Engine.levels[index]; }
		public static void OpenURL (string url) { Console.WriteLine("open " + url); }
		public static void Quit () { Console.WriteLine("quit"); Engine.quit = true; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt (string key) { prefs.TryGetValue(key, out int value); return value; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	// A box of the given size centred on its object's position.
	public class Collider2D : Component {
		public Vector2 size;
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint (Vector2 point) {
			foreach (GameObject o in Engine.objects) {
				Collider2D box = (Collider2D) o.GetComponent("Collider2D");
				Vector3 p = o.transform.position;
				if (o.active && box && Math.Abs(point.x - p.x) <= box.size.x / 2 && Math.Abs(point.y - p.y) <= box.size.y / 2)
					return box;
			}
			return null;
		}
	}

	public class Animator : Component {
		readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger (string name, int value) { values[name] = value; }
		public int GetInteger (string name) { values.TryGetValue(name, out int value); return value; }
	}

	public class AudioClip : Object { }

	public class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			if (!AudioListener.pause) Console.WriteLine("sound " + clip.name);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class GUITexture : Component {
		public Texture texture;
	}

	public class GUIText : Component {
		public string text;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// The frame loop and the loaded scene, which Unity's player runs and the host drives.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string[] levels;
		public static Action<string> build;
		public static string loaded, next;
		public static bool quit;
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

		// Runs a coroutine to its next yield, then keeps it until the game time it waits for.
		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("Awake", 0);
			Send("Start", 1);
			Send("Update", 2);
			List<KeyValuePair<IEnumerator, float>> waiting = routines;
			routines = new List<KeyValuePair<IEnumerator, float>>();
			foreach (KeyValuePair<IEnumerator, float> r in waiting) {
				if (Time.time + 0.0001f >= r.Value) // allowing for the float sum of frame times
					Step(r.Key);
				else routines.Add(r);
			}
			if (next != null) Load(next);
		}

		// Sends the message to each script of the active objects that is at this stage.
		static void Send (string message, int stage) {
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (o.active && c.stage == stage) {
						if (stage < 2) c.stage++;
						c.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(c, null);
					}
		}

		// Drops the old scene's objects and coroutines; the scripts' static fields survive, as in Unity.
		public static void Load (string scene) {
			Console.WriteLine("load " + scene);
			objects.Clear();
			routines.Clear();
			loaded = scene;
			next = null;
			build(scene);
		}
	}
}
