// Plain stand-in for the Unity engine (Unity 4 API), not the engine rebuilt: the members that src/
// calls, and a frame loop (Engine) that the host, the example or a test, drives by hand.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;
		public string name;

		public int GetInstanceID () { return id; }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t) { Engine.destroys.Add ((obj, Time.time + t)); }

		// Copies a GameObject into the scene with its tag, position, scale and components.
		public static Object Instantiate (Object original) {
			// Unlike Unity, which copies any Object with its whole hierarchy and points references
			// inside it at the copies, this takes only a GameObject, copies no children and
			// shallow-copies each component, so cloned fields still refer to the original's
			// objects.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component clone = (Component)c.MemberwiseClone ();
				clone.id = ++lastId;
				copy.Attach (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) {}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) Engine.scene.Add (this);
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() { return (T)Attach (new T ()); }

		internal Component Attach (Component c) {
			c.gameObject = this;
			c.started = false;
			components.Add (c);
			Engine.fresh.Add (c);
			return c;
		}

		// Calls the method of that name on each MonoBehaviour of the object, as Unity's physics and
		// messages do; one that returns IEnumerator runs as a coroutine.
		public void SendMessage (string methodName, object value) {
			// A name that no behaviour has is skipped silently here, whereas Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (Component c in components.ToArray ()) Engine.Send (c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.scene) if (go.tag == tag) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {}

	// Positions are kept in world space; moving a parent moves its children by the same amount.
	public class Transform : Component, IEnumerable {
		Vector3 worldPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Never combined with a parent's scale, unlike Unity, where an object's world scale
		/// includes its parents'.
		/// </summary>
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += delta;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public void Translate (Vector3 translation) { position += translation; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return new Vector3 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t));
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { R, P, Escape, LeftShift, Mouse0 }

	// Fed by the host: SetAxis, SetKey, Press (down during the next frame only) and mousePosition.
	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;

		/// <summary>
		/// An axis never set reads 0 and a set value comes back unsmoothed, whereas Unity throws
		/// for an axis not defined in its input settings and eases keyboard axes toward their
		/// target.
		/// </summary>
		public static float GetAxis (string axisName) { float value; axes.TryGetValue (axisName, out value); return value; }
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
		public static void SetKey (KeyCode key, bool isHeld) { if (isHeld) held.Add (key); else held.Remove (key); }
		public static void Press (KeyCode key) { pressed.Add (key); }

		internal static void Reset () {
			axes.Clear ();
			held.Clear ();
			pressed.Clear ();
			down.Clear ();
			mousePosition = Vector3.zero;
		}
	}

	// An orthographic camera on a fixed 800 x 600 screen: its position maps to the centre and
	// orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go ? go.GetComponent<Camera> () : null;
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			float pixelsPerUnit = 300 / orthographicSize;
			Vector3 c = transform.position;
			return new Vector3 (400 + (p.x - c.x) * pixelsPerUnit, 300 + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
		}
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Sprite : Object {}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public int sortingOrder;
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string boolName, bool value) { bools[boolName] = value; }
		public bool GetBool (string boolName) { bool value; bools.TryGetValue (boolName, out value); return value; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Once played, isPlaying stays true for good, since nothing here plays a clip to its end
		/// as Unity does.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
		public bool fixedAngle;
		internal Vector2 force;

		public void AddForce (Vector2 added) { force += added; }
	}

	public class Collider2D : Behaviour {}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public struct ContactPoint2D {
		public Vector2 point;
	}

	public class Collision2D {
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
	}

	public static class Physics2D {
		// The first live box collider, centred on its object and sized by its scale, that the circle
		// touches and whose object's layer is in the mask.
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			// Colliders whose enabled flag is off still count here, unlike Unity, and the box is
			// scaled by its own localScale only.
			foreach (BoxCollider2D box in Engine.All<BoxCollider2D> ()) {
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 centre = box.transform.position, scale = box.transform.localScale;
				float dx = Math.Max (Math.Abs (point.x - centre.x) - box.size.x * scale.x / 2, 0);
				float dy = Math.Max (Math.Abs (point.y - centre.y) - box.size.y * scale.y / 2, 0);
				if (dx * dx + dy * dy <= radius * radius) return box;
			}
			return null;
		}
	}

	public static class Resources {
		// Prefabs are engine content: each load hands a blank placeholder outside the scene.
		public static Object Load (string path) {
			// Any path, even one with nothing behind it, yields an object, where Unity returns
			// null.
			GameObject placeholder = new GameObject (path, false);
			placeholder.AddComponent<Animator> ();
			return placeholder;
		}
	}

	// Records what was asked, for the host to read.
	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static bool quitRequested { get; internal set; }

		public static void Quit () { quitRequested = true; }
		/// <summary>
		/// Only the name is kept; Unity would replace the scene with the named level.
		/// </summary>
		public static void LoadLevel (string levelName) { loadedLevelName = levelName; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// The engine's frame loop, driven by the host.
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
			public int frame;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Component> fresh = new List<Component> ();
		internal static List<(Object target, float at)> destroys = new List<(Object, float)> ();
		static List<Routine> routines = new List<Routine> ();
		static int frame;

		// One frame in Unity's order.
		public static void Step (float seconds) {
			frame++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<KeyCode> ();
			List<Component> starting = new List<Component> (fresh);
			fresh.Clear ();
			// Unity calls Awake as soon as a component is added or its object instantiated; here
			// Awake waits, with Start, for the next Step.
			foreach (Component c in starting) Send (c, "Awake", null);
			foreach (Component c in starting) {
				c.started = true;
				Send (c, "Start", null);
			}
			// FixedUpdate runs once per Step with the Step's own length, not at Unity's fixed
			// timestep, which can run it several times or not at all in a frame.
			foreach (MonoBehaviour b in Running ()) Send (b, "FixedUpdate", null);
			foreach (Rigidbody2D body in All<Rigidbody2D> ()) {
				if (!body.isKinematic) {
					body.velocity += (new Vector2 (0, -9.81f) * body.gravityScale + body.force) * seconds;
					body.transform.position += (Vector3)(body.velocity * seconds);
				}
				body.force = Vector2.zero;
			}
			foreach (MonoBehaviour b in Running ()) Send (b, "Update", null);
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner) {
					routines.Remove (r);
				} else if (r.frame < frame && Due (r.at)) {
					routines.Remove (r);
					Resume (r);
				}
			}
			foreach ((Object target, float at) d in destroys.ToArray ()) {
				if (Due (d.at)) {
					destroys.Remove (d);
					DestroyNow (d.target);
				}
			}
			Input.down.Clear ();
		}

		// Empties the scene and resets time, input and what the application was asked.
		public static void Clear () {
			scene.Clear ();
			fresh.Clear ();
			destroys.Clear ();
			routines.Clear ();
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.Reset ();
			Application.loadedLevelName = null;
			Application.quitRequested = false;
		}

		internal static List<T> All<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject go in scene) foreach (Component c in go.components) if (c is T) found.Add ((T)c);
			return found;
		}

		static List<MonoBehaviour> Running () {
			return All<MonoBehaviour> ().FindAll (b => b.started && b.enabled);
		}

		static bool Due (float at) { return Time.time >= at - 0.0001f; }

		internal static void Send (Component c, string methodName, object value) {
			MonoBehaviour b = c as MonoBehaviour;
			if (!b) return;
			MethodInfo m = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			IEnumerator body = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { value }) as IEnumerator;
			if (body != null) Resume (new Routine { owner = b, body = body });
		}

		// Runs a coroutine up to its next yield and schedules what follows.
		static void Resume (Routine r) {
			if (!r.body.MoveNext ()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add (r);
		}

		static void DestroyNow (Object target) {
			if (!target) return;
			GameObject go = target as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform) DestroyNow (child.gameObject);
				go.transform.parent = null;
				foreach (Component c in go.components) c.destroyed = true;
				scene.Remove (go);
			} else {
				((Component)target).gameObject.components.Remove ((Component)target);
			}
			target.destroyed = true;
		}
	}
}
