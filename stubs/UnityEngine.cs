// Stand-in for the Unity engine, which can't run on these machines: only the members that the
// scripts and the example host call, doing their work in plain C#. Engine.Frame plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity copies the whole hierarchy; this copies only the root's components, each by a
		/// shallow field copy, with no children, and takes only a GameObject.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in source.components.Where (c => !(c is Transform))) {
				var k = (Component) c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			return copy as T;
		}

		/// <summary>
		/// Unity destroys at the end of the frame; here the object and its children go at once.
		/// </summary>
		public static void Destroy (Object obj)
		{
			var go = (GameObject) obj;
			Engine.Destroyed (go);
			go.alive = false;
			GameObject.all.Remove (go);
			foreach (Transform child in go.transform)
				Destroy (child.gameObject);
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool alive = true;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		/// <summary>
		/// Unity also calls OnEnable or OnDisable on the behaviours; here only the flag changes.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// With no receiving method this does nothing, whereas Unity's default option logs an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				b.GetType ().GetMethod (methodName, Engine.flags)?.Invoke (b, new[] { value });
		}

		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// Unity's position is in world space and moves with the parent; here it is a plain field
		/// that no parent touches.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform _parent;
		List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return _parent; }
			set { _parent?.children.Remove (this); _parent = value; value?.children.Add (this); }
		}

		public Transform GetChild (int index) { return children [index]; }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public void Rotate (Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis (angle, axis); }

		public void LookAt (Vector3 worldPosition)
		{
			var f = N.Vector3.Normalize ((worldPosition - position).n);
			var r = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
			var u = N.Vector3.Cross (f, r);
			var m = new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			rotation = new Quaternion (N.Quaternion.CreateFromRotationMatrix (m));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Engine.Step (this, routine); }

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator) GetType ().GetMethod (methodName, Engine.flags).Invoke (this, null));
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Collider : Component { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal N.Vector3 n => new N.Vector3 (x, y, z);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public float magnitude => n.Length ();
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString () { return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion (N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal N.Quaternion n => new N.Quaternion (x, y, z, w);
		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);
		public static Quaternion AngleAxis (float angle, Vector3 axis) { return new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.n), angle * MathF.PI / 180)); }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.n * b.n); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime * timeScale;
		public static float time;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	// The saved progress: read from PlayerPrefs.txt in the working folder, one key=value a line,
	// and written there on each change.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).Where (p => p.Length == 2).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();

		/// <summary>
		/// Values are kept as text, so GetInt reads a value saved by SetFloat, such as 200; Unity
		/// keeps the types apart and returns the default.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0)
		{
			return prefs.TryGetValue (key, out var v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return prefs.TryGetValue (key, out var v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}

		public static void SetInt (string key, int value) { set (key, value.ToString (CultureInfo.InvariantCulture)); }

		public static void SetFloat (string key, float value) { set (key, value.ToString (CultureInfo.InvariantCulture)); }

		public static void DeleteAll ()
		{
			prefs.Clear ();
			File.Delete (file);
		}

		static void set (string key, string value)
		{
			if (prefs.TryGetValue (key, out var old) && old == value)
				return;
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index) { Engine.pending = index; }

		public static void LoadLevel (string name) { Engine.pending = Engine.scenes.FindIndex (s => s.name == name); }

		/// <summary>
		/// Unity closes the player; here only a flag is set, which the host's loop reads.
		/// </summary>
		public static void Quit () { Engine.quit = true; }

		/// <summary>
		/// Unity opens the address in a browser; here it is only printed.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	// The engine's loop and build settings, which Unity keeps out of the scripts' reach: the host
	// lists its scenes here and runs the frames.
	public static class Engine
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static int scene = -1, loads;
		public static bool quit;
		internal static int? pending;
		internal static List<Action> later = new List<Action> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();

		// Destroys the open scene's objects, root by root with their children, and builds the scene at that index.
		public static void Load (int index)
		{
			foreach (var g in GameObject.all.Where (g => g.transform.parent == null).ToArray ())
				Object.Destroy (g);
			started.Clear ();
			routines.Clear ();
			scene = index;
			loads++;
			scenes [index].build ();
		}

		// One frame of the given length; input, such as a button's press, comes after Start and before Update.
		public static void Frame (float seconds, Action input = null)
		{
			Time.unscaledDeltaTime = seconds;
			Time.time += Time.deltaTime;
			var calls = later;
			later = new List<Action> ();
			calls.ForEach (c => c ());
			foreach (var b in behaviours ().Where (b => started.Add (b)))
				call (b, "Start");
			input?.Invoke ();
			foreach (var b in behaviours ())
				call (b, "Update");
			foreach (var r in routines.ToArray ()) {
				if (!r.owner.gameObject.alive || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (Time.time >= r.until) {
					routines.Remove (r);
					Step (r.owner, r.routine);
				}
			}
			if (pending is int i) {
				pending = null;
				Load (i);
			}
		}

		// Unity calls OnDestroy on the behaviours of a destroyed object; here, on those whose Start ran.
		internal static void Destroyed (GameObject go)
		{
			foreach (var b in go.components.OfType<MonoBehaviour> ().Where (started.Remove).ToArray ())
				call (b, "OnDestroy");
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static MonoBehaviour[] behaviours ()
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToArray ();
		}

		static void call (MonoBehaviour b, string method)
		{
			if (b.gameObject.alive && b.enabled)
				b.GetType ().GetMethod (method, flags, Type.EmptyTypes)?.Invoke (b, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// Unity's Slider clamps its value to its range and fires onValueChanged; this is a bare
		/// field.
		/// </summary>
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) { Application.LoadLevel (sceneBuildIndex); }
	}
}

namespace UnityEngine.Advertisements
{
	// Unity's own ad network: RewardedVideo_Admob names its namespace and calls nothing in it.
	public static class Advertisement { }
}
