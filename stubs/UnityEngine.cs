// Stand-in for the Unity engine (UnityEngine.dll), which is not rebuilt: only the members that the
// scripts in src/ call, plus Engine, the host's part: register scenes and load one, run frames, press
// the mouse at a screen point and read what is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2(0, 0);
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString () { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color(1, 1, 1, 1);
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>Only the scale part, which is all the scripts set.</summary>
	public struct Matrix4x4 {
		public float m00, m11;
		public static Matrix4x4 Scale (Vector3 v) { return new Matrix4x4 { m00 = v.x, m11 = v.y }; }
	}

	public class Texture { public string name; }
	public class Texture2D : Texture { }
	public class GUIStyle { }

	public class GUI {
		public static Matrix4x4 matrix;
		public static Color contentColor;
		public static void Label (Rect position, string text, GUIStyle style) {
			// Nothing is drawn here: unlike Unity, this records the text and its rect, multiplied
			// by the matrix's scale, in Engine.labels for the host and tests to read.
			Engine.labels.Add(text + " " + new Rect(position.x * matrix.m00, position.y * matrix.m11, position.width * matrix.m00, position.height * matrix.m11));
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Adds each angle to its own axis modulo 360; Unity composes rotations instead, so its
		/// eulerAngles can read back differently once more than one axis turns or x passes 90.
		/// </summary>
		public void Rotate (float x, float y, float z) { eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360); }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		/// <summary>In screen pixels, origin bottom left, as Input.mousePosition.</summary>
		public Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width / 2, p.y * Screen.height + pixelInset.y - s.y * Screen.height / 2, pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) { Engine.Run(routine); }
		public void Invoke (string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public static void print (object message) { Console.WriteLine(message); }
	}

	public class GameObject {
		public string name;
		public Transform transform;
		bool active = true;
		internal List<Component> components = new List<Component>();

		/// <summary>Made in the current scene, as in Unity.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Objects have no parents in this stub, so this is only the object's own flag; in Unity an
		/// inactive parent also makes it false.
		/// </summary>
		public bool activeInHierarchy { get { return active; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () where T : Component { return (T)components.Find(c => c is T); }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public static GameObject Find (string name) { return Engine.objects.Find(o => o.name == name && o.active); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>In memory for the run.</summary>
	public class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T> (string key, T missing) { object value; return prefs.TryGetValue(key, out value) && value is T ? (T)value : missing; }
		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public class Application {
		/// <summary>Takes effect at the end of the frame; the last call in a frame wins.</summary>
		public static void LoadLevel (string name) { Engine.pending = name; }
		public static float GetStreamProgressForLevel (string name) { return Engine.scenes.ContainsKey(name) ? 1 : 0; }
	}

	public class Input {
		public static Vector3 mousePosition;
		internal static bool held, down, up;
		/// <summary>
		/// The button number is ignored here, unlike Unity, where each mouse button has its own
		/// state.
		/// </summary>
		public static bool GetMouseButton (int button) { return held; }
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
	}

	public class Screen {
		/// <summary>
		/// These are writable fields so that the host and tests can choose a size; in Unity they
		/// are read-only properties.
		/// </summary>
		public static int width = 1280, height = 800;
		public static bool fullScreen;
	}

	public class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second, whereas Unity measures every frame.
		/// </summary>
		public static float deltaTime = 1 / 60f;
	}

	public class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// <summary>The host's part of the engine: scenes, frames and the mouse.</summary>
	public static class Engine {
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		internal static List<(IEnumerator routine, double at, int frame)> routines = new List<(IEnumerator, double, int)>();
		internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static string pending;
		internal static double time;
		static int frame;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> labels = new List<string>();
		public static string scene;

		/// <summary>Scene names match ignoring case, as in Unity.</summary>
		public static void AddScene (string name, Action build) { scenes[name] = build; }

		/// <summary>Ends the current scene (its objects, coroutines, invokes and tweens) and builds the named one.</summary>
		public static void Load (string name) {
			pending = null;
			if (!scenes.ContainsKey(name)) {
				Console.WriteLine("no scene named " + name);
				return;
			}
			Send("OnDisable");
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			labels.Clear();
			scene = scenes.Keys.First(k => scenes.Comparer.Equals(k, name));
			Console.WriteLine("scene " + scene);
			scenes[scene]();
			// Every behaviour gets Awake before any gets OnEnable, whereas Unity runs each
			// script's Awake and OnEnable together before moving on to the next.
			Send("Awake");
			Send("OnEnable");
		}

		public static void Frame () {
			frame++;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			Send("Update");
			foreach (var r in routines.Where(r => r.frame < frame && r.at <= time + 1e-4).ToList()) {
				routines.Remove(r);
				Run(r.routine);
			}
			foreach (var i in invokes.Where(i => i.at <= time + 1e-4).ToList()) {
				invokes.Remove(i);
				Call(i.owner, i.method);
			}
			GUI.matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
			labels.Clear();
			Send("OnGUI");
			Input.down = Input.up = false;
			if (pending != null) Load(pending);
		}

		public static void Wait (float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame();
		}

		/// <summary>Presses the mouse at a screen point, holds it there for the given frames (default one) and releases it there the next.</summary>
		public static void Click (float x, float y, int frames = 1) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = Input.down = true;
			for (int i = 0; i < frames; i++) Frame();
			Input.held = false;
			Input.up = true;
			Frame();
		}

		/// <summary>Runs a coroutine to its next yield; it resumes after a WaitForSeconds of game time, else next frame.</summary>
		internal static void Run (IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((routine, time + (wait == null ? 0 : wait.seconds), frame));
			}
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		static void Send (string method) {
			foreach (MonoBehaviour b in Behaviours()) Call(b, method);
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
