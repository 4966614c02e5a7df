// Stand-in for the game engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement). Not the
// engine: only the members that src/ calls and the few that the example host needs to play the
// engine's part. It has no renderer, physics, sound device or browser; scenes are built in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// A new scene object at that place, with the original's name + "(Clone)", tag and active state.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			clone.SetActive (source.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj, float t) {
			SceneManager.destroys.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, Time.time + t));
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield at once; the frames carry it on.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			SceneManager.Advance (new SceneManager.Routine { body = routine });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform;
		List<Component> components = new List<Component> ();

		/// <summary>
		/// The new object joins the open scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal IEnumerable<MonoBehaviour> scripts {
			get { return components.OfType<MonoBehaviour> (); }
		}

		/// <summary>
		/// Calls the method of that name, private or public, on each script of this object.
		/// </summary>
		public void SendMessage (string methodName, params object[] value) {
			foreach (MonoBehaviour script in scripts.ToList ()) {
				SceneManager.Send (script, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return SceneManager.objects.Find (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return SceneManager.objects.Find (o => o.activeSelf && o.tag == tag);
		}
	}

	/// <summary>
	/// World position and rotation only: there is no parent/child hierarchy.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 down {
			get { return new Vector3 (0, -1, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// A turn of angle degrees about a unit axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos (half));
		}

		/// <summary>
		/// Degrees about Z, then X, then Y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, new Vector3 (0, 0, 1));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion turned = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (turned.x, turned.y, turned.z);
		}

		/// <summary>
		/// Read back from the rotation matrix of Euler's order, in degrees from 0 to 360.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (Math.Asin (Mathf.Clamp (-m12, -1, 1))), Degrees (Math.Atan2 (m02, m22)), Degrees (Math.Atan2 (m10, m11)));
			}
		}

		static float Degrees (double radians) {
			float degrees = (float)(radians * 180 / Math.PI);
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return Math.Max (min, Math.Min (max, value));
		}
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) {
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float unscaledDeltaTime = 0.02f;
	}

	/// <summary>
	/// Ints by key, in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		public static Dictionary<string, int> saved = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return saved.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			saved[key] = value;
		}

		public static bool HasKey (string key) {
			return saved.ContainsKey (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static bool quitAsked;

		public static int loadedLevel {
			get { return SceneManager.loaded; }
		}

		public static void LoadLevel (string name) {
			int index = SceneManager.buildList.FindIndex (scene => scene.name == name);
			if (index < 0) {
				Debug.Log ("Scene '" + name + "' couldn't be loaded: it is not in the build list");
			} else {
				LoadLevel (index);
			}
		}

		public static void LoadLevel (int index) {
			SceneManager.pending = index;
		}

		public static void Quit () {
			quitAsked = true;
		}

		/// <summary>
		/// There is no browser: the address is printed.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	/// <summary>
	/// The host sets the keys pressed and the touches for exactly one frame.
	/// </summary>
	public static class Input {
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase { Moved }

	public enum KeyCode { UpArrow, Escape }

	/// <summary>
	/// No renderer: keeps the texts drawn in the last frame.
	/// </summary>
	public static class GUI {
		public static List<string> texts = new List<string> ();

		public static void Box (Rect position, string text) {
			texts.Add (text);
		}

		public static void Label (Rect position, string text) {
			texts.Add (text);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
	}

	/// <summary>
	/// No sound device: Play only notes that it played while enabled.
	/// </summary>
	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			if (enabled) {
				isPlaying = true;
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Collider : Component {
	}
}

namespace UnityEngine.UI {

	public class Slider : Component {
		float held;

		/// <summary>
		/// Held between 0 and 1, so a filling bar reaches exactly 1.
		/// </summary>
		public float value {
			get { return held; }
			set { held = Mathf.Clamp (value, 0, 1); }
		}
	}

	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// The build list, the open scene's objects, and the frame that runs them.
	/// </summary>
	public static class SceneManager {
		public static List<(string name, Action make)> buildList = new List<(string name, Action make)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static int loaded = -1;
		internal static int pending = -1;
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		static List<Routine> routines = new List<Routine> ();
		static int frameCount;

		internal class Routine {
			public IEnumerator body;
			public float at;
			public int frame;
		}

		/// <summary>
		/// Replaces the open scene's objects and coroutines with those of build scene index, now.
		/// </summary>
		public static void Open (int index) {
			pending = -1;
			objects.Clear ();
			routines.Clear ();
			destroys.Clear ();
			loaded = index;
			buildList[index].make ();
		}

		/// <summary>
		/// One frame of fixed unscaled time: Start, Update, coroutines, LateUpdate, OnGUI, then
		/// delayed destroys and a pending scene load.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour script in Running ().ToList ()) {
				if (!script.started && script.enabled && script.gameObject.activeSelf) {
					script.started = true;
					Send (script, "Start");
				}
			}
			Call ("Update");
			foreach (Routine routine in routines.ToList ()) {
				if (routine.frame < frameCount && Time.time >= routine.at) {
					Advance (routine);
				}
			}
			Call ("LateUpdate");
			GUI.texts.Clear ();
			Call ("OnGUI");
			foreach (KeyValuePair<GameObject, float> doomed in destroys.FindAll (d => Time.time >= d.Value)) {
				objects.Remove (doomed.Key);
				destroys.Remove (doomed);
			}
			Input.keys.Clear ();
			Input.touches = new Touch[0];
			if (pending >= 0) {
				Open (pending);
			}
		}

		static IEnumerable<MonoBehaviour> Running () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.scripts).Where (s => s.enabled);
		}

		static void Call (string method) {
			foreach (MonoBehaviour script in Running ().Where (s => s.started).ToList ()) {
				if (script.enabled && script.gameObject.activeSelf) {
					Send (script, method);
				}
			}
		}

		/// <summary>
		/// Calls a message method found by name; one that returns IEnumerator runs as a coroutine.
		/// A script's exception is logged and the frame goes on.
		/// </summary>
		internal static void Send (MonoBehaviour script, string method, params object[] args) {
			MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) {
				IEnumerator routine = Guard (() => found.Invoke (script, args)) as IEnumerator;
				if (routine != null) {
					script.StartCoroutine (routine);
				}
			}
		}

		/// <summary>
		/// Runs the coroutine to its next yield, which sets when it goes on: a WaitForSeconds after
		/// that much scaled time, anything else next frame.
		/// </summary>
		internal static void Advance (Routine routine) {
			routines.Remove (routine);
			if (Guard (() => routine.body.MoveNext ()) is true) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.at = Time.time + (wait == null ? 0 : wait.seconds);
				routine.frame = frameCount;
				routines.Add (routine);
			}
		}

		static object Guard (Func<object> run) {
			try {
				return run ();
			} catch (Exception e) {
				Debug.Log ("Exception: " + (e.InnerException ?? e));
				return null;
			}
		}
	}
}
