// A plain stand-in for the Unity engine, which can't run here: not Unity itself. It holds only the members
// that the scripts in src/ call, plus the small part that plays the engine for a host (Engine: the scene,
// frames, messages, triggers and GUI events). There is no rendering, physics, sound or art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public static void Destroy (Object obj) { Engine.destroyed.Add (obj); }
	}

	public class GameObject : Object {
		public string name;
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name); }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		/// <summary>
		/// Adds the angles component by component and never wraps them, so a spin can read -51;
		/// Unity composes the rotation and reports eulerAngles between 0 and 360.
		/// </summary>
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		// Turns the position about the point and the axis by angle degrees, and the rotation with it.
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Vector3 k = axis.normalized, v = position - point;
			float a = angle * MathF.PI / 180, cos = MathF.Cos (a), sin = MathF.Sin (a);
			Vector3 cross = new Vector3 (k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			position = point + v * cos + cross * sin + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - cos));
			Rotate (k * angle);
		}
	}

	public class Rigidbody : Component {
		public void MovePosition (Vector3 position) { transform.position = position; }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}
	public class MeshRenderer : Renderer { }
	public class Material { public Color color; }

	public class AudioSource : Component {
		public bool played;
		public void Play () { played = true; }
	}

	public class AudioClip { }
	public class Texture { }
	public class GUISkin { }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude == 0 ? this : this * (1 / magnitude); } }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "color ({0}, {1}, {2})", r, g, b); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle {
		public TextAnchor alignment;
		public GUIStyle (string name) { }
	}

	// What OnGUI draws is collected in Engine.drawn; a button answers true on the frame the host clicked its caption.
	public static class GUI {
		public static GUISkin skin;
		public static void Label (Rect position, string text, GUIStyle style) { Engine.drawn.Add (text); }
		public static void Box (Rect position, string text) { Engine.drawn.Add ("(box)" + text); }
		public static bool Button (Rect position, string text) {
			Engine.drawn.Add ("[" + text + "]");
			return text == Engine.click;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 here, where Unity reports the running window's size.
		/// </summary>
		public const int width = 1280;
		public const int height = 720;
	}

	public static class Input {
		public static bool GetButtonDown (string buttonName) { return buttonName == Engine.pressed; }
	}

	public static class Application {
		public static bool quit;
		/// <summary>
		/// Only raises the flag the host's loop checks, where Unity's player would close.
		/// </summary>
		public static void Quit () { quit = true; }
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }
	}

	public static class Time {
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Gizmos {
		public static Color color;
		public static readonly List<string> drawn = new List<string> ();
		public static void DrawWireCube (Vector3 center, Vector3 size) { drawn.Add (color + " at " + center + " size " + size); }
	}

	// The engine's part: the loaded scene, the frames and the messages sent by name, as Unity sends them.
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> drawn = new List<string> ();
		public static string sceneName, levelToLoad, pressed, click;
		internal static readonly HashSet<Object> destroyed = new HashSet<Object> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static float fixedTime;

		// A new run: time flows, nothing is asked for, and the first scene is loaded.
		public static void Boot (string scene) {
			Time.timeScale = 1;
			fixedTime = 0;
			Application.quit = false;
			levelToLoad = pressed = click = null;
			Load (scene);
		}

		static void Load (string name) {
			Action build = scenes [name];
			objects = new List<GameObject> ();
			started.Clear ();
			destroyed.Clear ();
			sceneName = name;
			build ();
		}

		static List<MonoBehaviour> Behaviours (IEnumerable<GameObject> from) {
			return from.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Send (IEnumerable<MonoBehaviour> to, string message, params object[] args) {
			foreach (MonoBehaviour behaviour in to) {
				MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (behaviour, args);
			}
		}

		// One frame of dt seconds; true when it ended by loading a level.
		public static bool Frame (float dt) {
			// deltaTime keeps this value inside FixedUpdate too, where Unity returns
			// fixedDeltaTime.
			Time.deltaTime = dt * Time.timeScale;
			List<MonoBehaviour> all = Behaviours (objects);
			List<MonoBehaviour> fresh = all.Where (started.Add).ToList ();
			// Awake runs here on the first frame an object is in the scene, whereas Unity calls it
			// when the object is created.
			Send (fresh, "Awake");
			Send (fresh, "Start");
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
				Send (all, "FixedUpdate");
			Send (all, "Update");
			drawn.Clear ();
			// Called once a frame here, whereas Unity calls OnGUI once for each GUI event, usually
			// more than once a frame.
			Send (all, "OnGUI");
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			string level = levelToLoad;
			levelToLoad = pressed = click = null;
			if (level != null)
				Load (level);
			return level != null;
		}

		// The other collider enters the target's trigger, while the target is in the scene and its collider is on.
		public static void Trigger (Collider other, GameObject target) {
			Collider trigger = target.GetComponent<Collider> ();
			if (objects.Contains (target) && trigger != null && trigger.enabled)
				Send (Behaviours (new[] { target }), "OnTriggerEnter", other);
		}

		public static void DrawGizmos () {
			Gizmos.drawn.Clear ();
			Send (Behaviours (objects), "OnDrawGizmos");
		}
	}
}
