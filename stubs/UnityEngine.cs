// Stand-in for the Unity engine (UnityEngine), not Unity itself: a plain scene of GameObjects and
// components whose script messages and coroutines Engine runs frame by frame, as Unity would.
// It holds the members that src/ calls and what the host's part (example/) needs to build a scene
// and run frames. Nothing is rendered, simulated or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// A scene of GameObjects, components and transforms that Engine runs frame by frame, with
	/// small parts of Unity's time, prefs, animation, audio and screen. Only a null reference
	/// converts to false here, unlike Unity, where a destroyed object does too.
	/// </summary>
	public class Object {
		public virtual string name { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool self = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return self; } set { SetActive(value); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// Sends OnEnable or OnDisable to the scripts of every object below whose activity in the
		/// hierarchy changes; an object going inactive also loses its coroutines.
		/// </summary>
		public void SetActive(bool value) {
			var below = new List<GameObject>();
			transform.Collect(below);
			var was = below.ConvertAll(o => o.activeInHierarchy);
			self = value;
			for (int i = 0; i < below.Count; i++)
				if (below[i].activeInHierarchy != was[i]) Engine.Activate(below[i], !was[i]);
		}

		public Component AddComponent(Type type) {
			var c = (Component) Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (Engine.loaded && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

		/// <summary>The first object by that name that is active in the hierarchy, else null.</summary>
		public static GameObject Find(string name) {
			// Only an exact name matches here, unlike Unity, which also takes a path with slashes.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>Runs the routine to its first yield at once; Engine resumes it later.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentT;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>A new parent keeps the world position and rotation, as Unity's setter does.</summary>
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		internal void Collect(List<GameObject> into) {
			into.Add(gameObject);
			foreach (Transform c in children) c.Collect(into);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's part of Unity: Load sends Awake and OnEnable to the scene that was built, and each
	/// Frame runs Start where due, FixedUpdate, Update, the coroutines, then OnGUI.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			internal int frame;
			internal double resume;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static bool loaded;

		/// <summary>Empties the scene and the engine's state, for a new scene.</summary>
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			loaded = false;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			GUI.draws.Clear();
			GUI.click = null;
			AudioListener.pause = false;
		}

		public static void Load() {
			loaded = true;
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) Activate(o, true);
		}

		public static void Frame() {
			Time.Step();
			foreach (MonoBehaviour b in Running()) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it as often
			// as elapsed time calls for.
			foreach (MonoBehaviour b in Running()) if (b.started && Live(b)) Send(b, "FixedUpdate");
			foreach (MonoBehaviour b in Running()) if (b.started && Live(b)) Send(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < Time.frameCount && Time.now + 1e-6 >= r.resume && routines.Remove(r)) Resume(r);
			GUI.Begin();
			foreach (MonoBehaviour b in Running()) if (b.started && Live(b)) Send(b, "OnGUI");
			GUI.click = null;
		}

		public static void Frames(float seconds) {
			for (float t = 0; t < seconds; t += Time.fixedDeltaTime) Frame();
		}

		internal static void Resume(Routine r) {
			if (!r.body.MoveNext()) return;
			var wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.resume = Time.now + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		internal static void Activate(GameObject o, bool on) {
			if (!loaded) return;
			if (!on) routines.RemoveAll(r => r.owner.gameObject == o);
			foreach (Component c in o.components.ToArray()) {
				if (on) Wake(c);
				else if (c is MonoBehaviour) Send((MonoBehaviour) c, "OnDisable");
			}
		}

		internal static void Wake(Component c) {
			var b = c as MonoBehaviour;
			if (b == null) return;
			if (!b.awake) { b.awake = true; Send(b, "Awake"); }
			Send(b, "OnEnable");
		}

		static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Running() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components) if (c is MonoBehaviour) list.Add((MonoBehaviour) c);
			return list;
		}

		/// <summary>Calls the message by name where the script has it, public or not.</summary>
		static void Send(MonoBehaviour b, string message) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			// An exception a script throws leaves Frame and stops it, unlike Unity, which logs it
			// and goes on.
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time {
		public const float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		internal static double now;
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }

		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds times timeScale, unlike Unity's measured frame
		/// time.
		/// </summary>
		internal static void Step() { frameCount++; now += deltaTime; }

		internal static void Reset() { now = 0; frameCount = 0; timeScale = 1; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and lost when the process ends, unlike Unity, which saves prefs to
		/// disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int) v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string) v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>The maximum is excluded, as in Unity's int Range.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed sizes here, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public struct WheelHit {
		public Vector3 point;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Animation : Behaviour {
		string clip;

		public bool Play(string animation) { clip = animation; return true; }

		/// <summary>The stand-in has no clip lengths: the clip played last counts as playing.</summary>
		public bool IsPlaying(string animation) { return clip == animation; }
	}

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	/// <summary>Keeps the parameters that scripts set; the host sets the current state with Play.</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		int state;

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetInteger(string name, int value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && (bool) v; }
		public int GetInteger(string name) { object v; return values.TryGetValue(name, out v) ? (int) v : 0; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float) v : 0; }
		public void Play(string stateName) { state = StringToHash(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { nameHash = state }; }

		public static int StringToHash(string name) {
			int hash = 17;
			// This is not Unity's hash, so the numbers differ from Unity's.
			foreach (char c in name) hash = hash * 31 + c;
			return hash;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
