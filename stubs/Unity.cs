// Stand-in for the Unity engine, not the engine: only the members that these scripts call, kept in
// memory, and Unity's frame loop on simulated time (Frames.Run). No rendering, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661 // Unity's Object defines == alone.
namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			return (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object target) {
			// Removal happens at once and sends no OnDestroy, whereas Unity destroys at the end of
			// the current frame and calls OnDestroy.
			if (target == null) return;
			target.destroyed = true;
			if (target is Component c) {
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)target;
			GameObject.all.Remove(go);
			go.transform.parent = null;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component part in go.components) part.destroyed = true;
		}

		// Copies the prefab's hierarchy and its components' fields; references into the prefab point
		// at the copy's own parts. The copy is then activated, which wakes it.
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(map, null);
			foreach (var pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				// Every field, private ones included, is copied; Unity copies only serialized
				// fields.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(pair.Key);
						if (value is Object o && map.TryGetValue(o, out Object own)) value = own;
						f.SetValue(pair.Value, value);
					}
			}
			// The clone is always activated, even from an inactive prefab, and keeps the prefab's
			// name without the (Clone) suffix that Unity adds.
			copy.SetActive(true);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			if (value) Frames.Wake(this);
		}

		T Attach<T>(T part) where T : Component {
			part.gameObject = this;
			components.Add(part);
			return part;
		}
		public T AddComponent<T>() where T : Component, new() {
			T part = Attach(new T());
			Frames.Wake(this);
			return part;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		/// <summary>
		/// A name that no component has is ignored silently; Unity's SendMessage logs an error when
		/// there is no receiver.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (Component part in components.ToArray()) part.Call(methodName);
		}

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent) {
			GameObject go = new GameObject(name) { tag = tag, active = active };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			go.transform.localRotation = transform.localRotation;
			foreach (Component part in components)
				if (!(part is Transform)) map[part] = go.Attach((Component)Activator.CreateInstance(part.GetType()));
			foreach (Transform child in transform.children) child.gameObject.Copy(map, go.transform);
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal object Call(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke(string methodName, float time) { Frames.After(this, time, () => Call(methodName)); }
		public void StartCoroutine(string methodName) { Frames.Step(this, (IEnumerator)Call(methodName)); }
	}

	/// <summary>The frame loop as Unity runs it, on simulated time; the host advances it with Run.</summary>
	public static class Frames {
		public const float frameTime = 0.02f;
		static double now;
		static List<(double at, MonoBehaviour by, Action run)> timers = new List<(double, MonoBehaviour, Action)>();

		internal static void Wake(GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken && !b.destroyed) {
					b.awoken = true;
					b.Call("Awake");
				}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void After(MonoBehaviour by, float seconds, Action run) { timers.Add((now + seconds, by, run)); }

		internal static void Step(MonoBehaviour by, IEnumerator routine) {
			if (routine.MoveNext()) After(by, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(by, routine));
		}

		public static void Run(float seconds) {
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 0.001));
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame() {
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			foreach (string message in new[] { "Start", "Update", "LateUpdate" })
				foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
					if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && (message == "Start" ? !b.started : b.started)) {
						b.started = true;
						b.Call(message);
					}
			now += Time.deltaTime;
			// Timers, coroutines included, run after LateUpdate, while Unity resumes coroutines
			// between Update and LateUpdate.
			while (true) {
				var due = timers.Where(t => t.at <= now + 0.0001).OrderBy(t => t.at).FirstOrDefault();
				if (due.run == null) break;
				timers.Remove(due);
				// Only destruction cancels a timer, so coroutines go on running on an inactive
				// object, whereas Unity stops them when the object is deactivated.
				if (!due.by.destroyed) due.run();
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Parent rotation and scale are ignored: the world position is just the sum of local
		/// positions.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

		// Turns to face the target: yaw about y, then pitch about x, in degrees.
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			localRotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
	}

	// Kept as its Euler angles.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f;
	}

	public class Animator : Behaviour {
		public string playing;
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void Play(string stateName) { playing = stateName; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log("sound: play " + clip.name); }
		public void Stop() { isPlaying = false; Debug.Log("sound: stop " + clip.name); }
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("sound: play once " + oneShot.name); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		// There is no device browser: the address is printed.
		public static void OpenURL(string url) { Debug.Log("open url: " + url); }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, unscaledDeltaTime;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Resources {
		public static Object Load(string path) { return PlaceholderAssets.Prefab(path); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this run, whereas Unity's PlayerPrefs persist between
		/// runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Slider : Behaviour {
		float current;
		/// <summary>
		/// The range is fixed at 0 to 1, with no minValue or maxValue, so 1.5 reads back as 1.
		/// </summary>
		public float value { get { return current; } set { current = Math.Clamp(value, 0, 1); } }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>Removes every object not kept by DontDestroyOnLoad, then lays out the scene.</summary>
		public static void LoadScene(string sceneName) {
			// Unity completes LoadScene in the next frame; here the old objects go and the new
			// scene is laid out before the call returns.
			foreach (GameObject go in GameObject.all.ToArray())
				if (!go.kept && go.transform.parent == null) Object.Destroy(go);
			Application.loadedLevelName = sceneName;
			PlaceholderAssets.LayOut(sceneName);
		}
	}
}
