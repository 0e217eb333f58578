// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's scripts
// call, plus Engine, the frame loop and scene loading that the example drives. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static string[] Levels = { };
		public static Action<string> Build;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static KeyCode? keyUp;
		internal static string pending;

		public static IEnumerable<MonoBehaviour> Scripts () {
			return Objects.ToList ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (b => b.enabled && b.gameObject.activeInHierarchy);
		}

		// Calls a script's method by name, public or not, with arg converted to its parameter.
		public static bool Call (object target, string name, object arg = null) {
			var m = target.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return false;
			var ps = m.GetParameters ();
			m.Invoke (target, ps.Length == 0 ? null : new[] { Convert.ChangeType (arg, ps[0].ParameterType, CultureInfo.InvariantCulture) });
			return true;
		}

		static void Starts () {
			foreach (var b in Scripts ())
				if (!b.started) { b.started = true; Call (b, "Start"); }
		}

		// One frame of 0.1 s: Start, Update, the Invokes and coroutines that are due, then a pending level load.
		public static void Frame () {
			Starts ();
			foreach (var b in Scripts ()) Call (b, "Update");
			// Only enabled scripts on active objects tick, so a disabled script's coroutines pause
			// here, while Unity keeps them running until the object is deactivated.
			foreach (var b in Scripts ()) b.Tick (0.1f * Time.timeScale);
			keyUp = null;
			while (pending != null) {
				Application.loadedLevelName = pending;
				Application.loadedLevel = Array.IndexOf (Levels, pending);
				pending = null;
				Objects.Clear ();
				Build (Application.loadedLevelName);
				Starts ();
			}
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object and its children from the scene at once and ignores anything that is
		/// not a GameObject; Unity destroys at the end of the frame and also destroys components.
		/// </summary>
		public static void Destroy (Object obj) {
			var g = obj as GameObject;
			if (g == null) return;
			Engine.Objects.RemoveAll (o => o.transform.IsChildOf (g.transform));
			g.activeSelf = false;
		}
	}

	public class GameObject : Object {
		public string tag;
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return GetComponents<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public void SendMessage (string methodName, object value) {
			foreach (var b in GetComponents<MonoBehaviour> ()) Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		class Timer { public float wait; public IEnumerator routine; public string method; }
		readonly List<Timer> timers = new List<Timer> ();
		internal bool started;

		public static void print (object message) { Debug.Log (message); }
		public void Invoke (string methodName, float time) { timers.Add (new Timer { wait = time, method = methodName }); }
		public void StartCoroutine (IEnumerator routine) { Step (new Timer { routine = routine }); }
		public void StopAllCoroutines () { timers.RemoveAll (t => t.routine != null); }

		void Step (Timer t) {
			timers.Remove (t);
			if (!t.routine.MoveNext ()) return;
			var w = t.routine.Current as WaitForSeconds;
			t.wait = w == null ? 0 : w.seconds;
			timers.Add (t);
		}

		// Counts scaled time down and runs what is due.
		internal void Tick (float dt) {
			foreach (var t in timers.ToList ()) {
				if (!timers.Contains (t) || (t.wait -= dt) > 0.0001f) continue;
				if (t.routine != null) Step (t);
				else { timers.Remove (t); Engine.Call (this, t.method); }
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		/// <summary>
		/// Only parent offsets add up; unlike Unity, parent rotation and scale are ignored.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild (int index) { return children[index]; }
		/// <summary>
		/// Matches a direct child's exact name only; Unity's also takes a path with slashes.
		/// </summary>
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
		public bool IsChildOf (Transform t) { return this == t || parent != null && parent.IsChildOf (t); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
		/// <summary>
		/// Uses default float formatting in the current culture; Unity rounds each axis to fixed
		/// decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Values live in memory; the saved file is read at first use and written on Save.
	public static class PlayerPrefs {
		const string FileName = "playerprefs.txt";
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values {
			get {
				return values ?? (values = File.Exists (FileName)
					? File.ReadLines (FileName).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1])
					: new Dictionary<string, string> ());
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { string v; return Values.TryGetValue (key, out v) ? int.Parse (v) : defaultValue; }
		public static void SetInt (string key, int value) { Values[key] = value.ToString (); }
		public static void SetString (string key, string value) { Values[key] = value; }
		public static void DeleteAll () { Values.Clear (); }
		public static void Save () { File.WriteAllLines (FileName, Values.Select (p => p.Key + "\t" + p.Value)); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
	public enum KeyCode { Escape }

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		// Takes effect at the end of the frame; the last call in a frame wins.
		public static void LoadLevel (string name) {
			if (Array.IndexOf (Engine.Levels, name) < 0) Console.WriteLine ("Error: level '" + name + "' is not in the build");
			else Engine.pending = name;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyUp (KeyCode key) { return Engine.keyUp == key; }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Stays playing until Stop; unlike Unity, the clip's length never ends it.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public struct AnimationInfo { }

	public class Animator : Behaviour {
		public int currentClips = 1;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools[name]; }
		public AnimationInfo[] GetCurrentAnimationClipState (int layerIndex) { return new AnimationInfo[currentClips]; }
	}

	public class AnimationState {
		public float speed = 1, length;
	}

	public class Animation : Behaviour {
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public bool isPlaying;
		public AnimationState this[string name] { get { return states[name]; } }
		/// <summary>
		/// isPlaying stays set, since no state here ever finishes, unlike Unity, where a clip stops
		/// after its length.
		/// </summary>
		public void Play (string animation) { isPlaying = states.ContainsKey (animation); }
	}

	public class Material : Object { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
