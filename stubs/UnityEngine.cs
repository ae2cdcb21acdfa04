// A plain stand-in for the Unity engine, written from the game's scripts' calls: a scene of
// named objects, frames that call the scripts' messages, box physics and raycasts, a top-down
// orthographic camera, mouse input and buttons. There is no renderer; the host (example/)
// loads a scene, feeds the mouse and runs frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal float this[int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString () { return $"({x:0.###}, {y:0.###}, {z:0.###})"; }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public override string ToString () { return $"RGBA({r}, {g}, {b}, {a})"; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains (float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})"; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit { public Collider collider; public Vector3 point; }

	public struct ContactPoint { public Vector3 normal; public Collider otherCollider; }

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		internal Collision (Collider other, Vector3 normal) {
			collider = other;
			contacts = new[] { new ContactPoint { normal = normal, otherCollider = other } };
		}
	}

	public enum ForceMode { Impulse }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HostData { }

	public class Material { public Color color; }

	public class Object {
		/// <summary>
		/// The rotation argument is ignored here, while Unity applies it to the clone.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear ();
			foreach (Component c in source.components)
				copy.components.Add (c.Clone (copy));
			copy.transform.position = position;
			return copy;
		}
		public static void Destroy (Object obj) {
			// Only a GameObject is destroyed; passing a component does nothing here, while Unity
			// removes that component.
			if (obj is GameObject g) Engine.doomed.Add (g);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}
		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault (g => g.name == name); }
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		internal T Get<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Transform transform { get { return Get<Transform> (); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody> (); } }
		public Collider collider { get { return Get<Collider> (); } }
		public GUIText guiText { get { return Get<GUIText> (); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		internal Component Clone (GameObject owner) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Collider : Component { public bool isTrigger; }

	/// <summary>
	/// Bodies here feel no gravity, unlike a default Unity Rigidbody.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>
		/// The mode and the mass are ignored: the force is added straight to velocity, which
		/// Unity's Impulse does only for a mass of 1.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
		public Material material = new Material ();
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public static Camera main {
			get { return Engine.scene.FirstOrDefault (g => g.tag == "MainCamera")?.Get<Camera> (); }
		}
		/// <summary>
		/// The ray always points along -y from a camera that is taken as unrotated, unlike Unity,
		/// which uses the camera's rotation and projection.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 p) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Ray (new Vector3 (c.x + (p.x - Screen.width / 2f) * unit, c.y, c.z + (p.y - Screen.height / 2f) * unit), new Vector3 (0, -1, 0));
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) { Engine.Run (routine); }
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Engine.scene.Select (g => g.collider).Where (c => c != null)) {
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float lo = c.transform.position[i] - c.transform.localScale[i] / 2, hi = lo + c.transform.localScale[i];
					if (d[i] == 0) {
						if (origin[i] < lo || origin[i] > hi) exit = float.NegativeInfinity;
						continue;
					}
					float a = (lo - origin[i]) / d[i], b = (hi - origin[i]) / d[i];
					enter = Math.Max (enter, Math.Min (a, b));
					exit = Math.Min (exit, Math.Max (a, b));
				}
				if (enter > 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hit = new RaycastHit { collider = c, point = origin + d * enter };
				}
			}
			return hit.collider != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool pressed;
		internal static float mouseMoveY;
		/// <summary>
		/// Only "Mouse Y" reads a value here and any other name gives 0, unlike Unity, which reads
		/// its configured axes and throws for an unknown one.
		/// </summary>
		public static float GetAxis (string axisName) { return axisName == "Mouse Y" ? mouseMoveY * 0.1f : 0; }
	}

	public static class GUI {
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)> ();
		public static bool Button (Rect rect, string text) {
			drawn.Add ((rect, text));
			// True on any frame fed as a press inside the rect, unlike Unity, which reports the
			// click on mouse release.
			return Input.pressed && rect.Contains (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	public static class Screen {
		public static int width, height;
		public static bool showCursor = true;
	}

	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName;
	}

	public static class Time {
		/// <summary>
		/// Fixed at 1/60 s, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		public static void SetString (string key, string value) { values[key] = value; }
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them to disk.
		/// </summary>
		public static string GetString (string key) { return values.TryGetValue (key, out string v) ? v : ""; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	// The engine's own loop, run by the host.
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)> ();
		static HashSet<(Collider body, Collider trigger)> touching = new HashSet<(Collider, Collider)> ();
		public static int frame;

		public static void Load (string level, int width, int height) {
			scene.Clear ();
			doomed.Clear ();
			routines.Clear ();
			touching.Clear ();
			frame = 0;
			Application.loadedLevelName = level;
			Screen.width = width;
			Screen.height = height;
			Input.mousePosition = new Vector3 ();
		}

		// A prefab is kept out of the scene: never found, never run, only cloned.
		public static GameObject Prefab (GameObject g) {
			scene.Remove (g);
			return g;
		}

		public static void Frame (Vector3 mouse, bool press) {
			frame++;
			Input.mouseMoveY = mouse.y - Input.mousePosition.y;
			Input.mousePosition = mouse;
			Input.pressed = press;
			GUI.drawn.Clear ();
			List<GameObject> objects = scene.ToList ();
			foreach (MonoBehaviour b in objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
				Call (b, "Update");
			}
			foreach (var r in routines.Where (r => r.at <= Now).ToList ()) {
				routines.Remove (r);
				Run (r.routine);
			}
			Step ();
			foreach (GameObject g in objects) Send (g, "OnGUI");
			scene.RemoveAll (doomed.Contains);
			doomed.Clear ();
		}

		static float Now { get { return frame * Time.deltaTime; } }

		internal static void Run (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((routine, Now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Step () {
			var now = new HashSet<(Collider, Collider)> ();
			foreach (GameObject g in scene.Where (g => g.rigidbody != null).ToList ()) {
				Rigidbody body = g.rigidbody;
				Vector3 old = g.transform.position, moved = old + body.velocity * Time.deltaTime;
				g.transform.position = moved;
				Collider c = g.collider;
				if (c == null) continue;
				var hits = new List<(Collider other, Vector3 normal)> ();
				foreach (Collider o in scene.Select (s => s.collider).Where (o => o != null && o != c && Overlap (c, moved, o)).ToList ()) {
					if (o.isTrigger) {
						now.Add ((c, o));
						Trigger (c, o, touching.Contains ((c, o)) ? "OnTriggerStay" : "OnTriggerEnter");
					} else if (!Overlap (c, old, o)) {
						// The axis of least overlap is the contact normal.
						int axis = Enumerable.Range (0, 3).OrderBy (i => Depth (c, moved, o, i)).First ();
						// A contact reverses the velocity on one axis with no loss and sends only
						// OnCollisionEnter, unlike Unity, whose bounce depends on physic materials
						// and which also sends OnCollisionStay and OnCollisionExit.
						Vector3 normal = new Vector3 (), v = body.velocity;
						normal[axis] = moved[axis] > o.transform.position[axis] ? 1 : -1;
						v[axis] = -v[axis];
						body.velocity = v;
						hits.Add ((o, normal));
					}
				}
				if (hits.Count > 0) g.transform.position = old;
				foreach (var (o, normal) in hits) {
					Send (g, "OnCollisionEnter", new Collision (o, normal));
					Send (o.gameObject, "OnCollisionEnter", new Collision (c, normal * -1));
				}
			}
			foreach (var (body, trigger) in touching.Except (now).ToList ())
				Trigger (body, trigger, "OnTriggerExit");
			touching = now;
		}

		// How far the two boxes overlap on one axis (negative when apart).
		static float Depth (Collider a, Vector3 at, Collider b, int i) {
			return (a.transform.localScale[i] + b.transform.localScale[i]) / 2 - Math.Abs (at[i] - b.transform.position[i]);
		}

		static bool Overlap (Collider a, Vector3 at, Collider b) {
			return Enumerable.Range (0, 3).All (i => Depth (a, at, b, i) > 0);
		}

		static void Trigger (Collider body, Collider trigger, string message) {
			Send (body.gameObject, message, trigger);
			Send (trigger.gameObject, message, body);
		}

		static void Send (GameObject g, string message, params object[] args) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, message, args);
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
