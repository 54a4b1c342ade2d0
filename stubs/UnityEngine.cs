// A plain stand-in for the Unity engine, which can't be had here and is not rebuilt: only the members that
// the scripts call, with just the behaviour that lets them run and be seen. No physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Removal is immediate here, and only a GameObject is removed, with everything under it;
		/// Unity defers it to the end of the frame and also destroys components.
		/// </summary>
		public static void Destroy(Object obj) { Engine.objects.RemoveAll(o => o.IsUnder(obj as GameObject)); }
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public void SetActive(bool value) { activeSelf = value; }
		internal bool IsUnder(GameObject g) {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject == g) return true;
			return false;
		}
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeSelf); }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component {
			// Inactive children count here; Unity's overload without arguments skips them.
			return Engine.objects.Where(o => o.IsUnder(this)).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}
	public class MonoBehaviour : Component { }
	public class Transform : Component { public Vector3 position; public Transform parent; }
	public class Collider : Component { }
	public class TextMesh : Component { public string text; }
	public class AudioSource : Component {
		public void Play() { Console.WriteLine("sound " + gameObject.name); }
	}
	public class ParticleSystem : Component {
		public void Play() { Console.WriteLine("particle at " + transform.position); }
	}
	public class Rigidbody : Component {
		public bool sleeping;
		public Vector3 force;
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public void AddForce(Vector3 f) { force = force + f; }
	}
	public class WaitForFixedUpdate { }

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 down = new Vector3(0, -1, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float dist = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return dist <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / dist);
		}
	}

	public class Camera {
		public static Camera main = new Camera();
		/// <summary>
		/// Screen and world points are the same here, unlike Unity's camera projection.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		/// <summary>
		/// The button number is ignored: any button reads as held.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
	}
	public static class Time { public static float deltaTime = 0.02f; }
	public static class Mathf { public static int Min(int a, int b) { return Math.Min(a, b); } }
	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory here; Unity saves them between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}
	public static class Debug { public static void Log(object message) { Console.Error.WriteLine(message); } }
	public static class Application {
		public static bool hasQuit;
		public static void Quit() { hasQuit = true; Console.WriteLine("quit"); }
	}
	public static class GUILayout {
		public static string pressed;
		public static bool Button(string text) { return text == pressed; }
	}

	// The engine's own part: the scene's objects, a frame, and the coroutines that run across frames.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator step)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		internal static bool Call(MonoBehaviour b, string name, object arg) {
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			IEnumerator step = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) as IEnumerator;
			if (step != null && step.MoveNext()) routines.Add((b, step));
			return true;
		}
		public static void Frame() {
			// Only each object's own flag is checked, so a child of an inactive object still runs,
			// unlike Unity.
			foreach (MonoBehaviour b in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				if (started.Add(b)) Call(b, "Start", null);
				Call(b, "Update", null);
				Call(b, "OnGUI", null);
			}
			foreach (var r in routines.ToList())
				if (!objects.Contains(r.owner.gameObject) || !r.step.MoveNext()) routines.Remove(r);
		}
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			started.Clear();
			PlayerPrefs.values.Clear();
			Application.hasQuit = Input.mouseHeld = false;
		}
	}
}
