// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not the engine itself: only the members
// the game's scripts call and the few the example host needs to drive them. Rotations are about z only.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal const BindingFlags k_members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool m_bDead = false;

		public static bool operator == (Object a, Object b) { return (object)a == null || a.m_bDead ? (object)b == null || b.m_bDead : (object)a == b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		internal virtual void Kill () { m_bDead = true; }
		/// <summary>
		/// Destruction happens at once here, while Unity delays it until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (Object obj) { if (obj) obj.Kill (); }
		public static void DestroyObject (Object obj) { Destroy (obj); }

		// Copies the object's GameObject with its components; references inside the copy point at the copy.
		public static Object Instantiate (Object original) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			// Only this object's components are copied, not child objects, and the copy starts
			// active; Unity copies children and keeps the source's active state.
			GameObject copy = new GameObject (src.name + "(Clone)");
			Dictionary<Object, Object> map = new Dictionary<Object, Object> { { src, copy } };
			copy.m_comps.Clear ();
			foreach (Component c in src.m_comps) {
				Component d = (Component)c.MemberwiseClone ();
				map[c] = d;
				copy.m_comps.Add (d);
			}
			foreach (Object o in map.Values)
				for (System.Type t = o.GetType (); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (k_members | BindingFlags.DeclaredOnly))
						if (f.GetValue (o) is Object v && map.TryGetValue (v, out Object w)) f.SetValue (o, w);
			copy.transform = (Transform)map[src.transform];
			copy.transform.parent = null;
			return map[original];
		}
	}

	public class GameObject : Object {
		public static List<GameObject> s_all = new List<GameObject> ();
		internal List<Component> m_comps = new List<Component> ();
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent (typeof (RectTransform));
			s_all.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return m_comps.OfType<T> ().FirstOrDefault (); }

		public Component AddComponent (System.Type type) {
			Component c = (Component)System.Activator.CreateInstance (type);
			c.gameObject = this;
			m_comps.Add (c);
			return c;
		}

		// Calls the method, private ones too, on each component that has it.
		public void SendMessage (string methodName, object value = null, bool bRequireReceiver = false) {
			// Here messages reach inactive objects too, and by default a missing receiver is
			// allowed, throwing only when required; Unity skips inactive objects and by default
			// requires a receiver, reporting an error.
			bool bFound = false;
			foreach (Component c in m_comps.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, k_members);
				if (m != null) {
					bFound = true;
					m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new object[] { value }, null);
				}
			}
			if (bRequireReceiver && !bFound) {
				throw new System.Exception ("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal override void Kill () {
			base.Kill ();
			foreach (Component c in m_comps.ToArray ()) c.Kill ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal override void Kill () {
			base.Kill ();
			gameObject.m_comps.Remove (this);
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		/// <summary>
		/// position is a world position that does not follow the parent, unlike Unity, where
		/// children move with their parent.
		/// </summary>
		public Vector3 position, localScale;
		public Quaternion localRotation;
		public Transform parent;

		private float ParentAngle () { return parent ? parent.rotation.angle : 0; }
		public Quaternion rotation {
			get { return new Quaternion { angle = ParentAngle () + localRotation.angle }; }
			set { localRotation.angle = value.angle - ParentAngle (); }
		}
		public Vector3 right { get { float a = rotation.angle / Mathf.Rad2Deg; return new Vector3 (System.MathF.Cos (a), System.MathF.Sin (a)); } }
		public Vector3 up { get { float a = rotation.angle / Mathf.Rad2Deg; return new Vector3 (-System.MathF.Sin (a), System.MathF.Cos (a)); } }

		public void SetParent (Transform p) {
			Quaternion r = rotation;
			parent = p;
			rotation = r;
		}
	}

	public class RectTransform : Transform {
		/// <summary>
		/// anchoredPosition is simply position here, while in Unity it is relative to the anchors.
		/// </summary>
		public Vector2 anchoredPosition { get { return position; } set { position = value; } }
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// There is no gravity or mass here, whereas a default Unity body falls under gravity.
		/// </summary>
		private Vector2 m_velocity;
		public Vector2 velocity {
			get {
				if (m_bDead) throw new System.Exception ("Rigidbody2D destroyed");
				return m_velocity;
			}
			set { m_velocity = value; }
		}
		public void AddForce (Vector2 force) { m_velocity = m_velocity + force * Time.fixedDeltaTime; }
	}

	public class Collider2D : Component {}
	public class BoxCollider2D : Collider2D {}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
		public Collision2D (GameObject other) {
			gameObject = other;
			collider = other.GetComponent<Collider2D> ();
		}
	}

	// Angle about z, in degrees.
	public struct Quaternion {
		public float angle;
		public static Quaternion AngleAxis (float angle, Vector3 axis) { return new Quaternion { angle = angle * axis.z }; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2 (a.x * f, a.y * f); }
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static float Distance (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return System.MathF.Sqrt (dx * dx + dy * dy + dz * dz);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Atan2 (float y, float x) { return System.MathF.Atan2 (y, x); }
	}

	public static class Random {
		private static System.Random s_random = new System.Random ();
		// max is left out; with min > max the result lies in (max, min].
		public static int Range (int min, int max) { return min <= max ? s_random.Next (min, max) : min - s_random.Next (min - max); }
	}

	// Set by the host each frame.
	public static class Time {
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape, Home }

	// Set by the host: the pointer, the button held or released this frame, the key down this frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool m_bButton, m_bButtonUp;
		public static KeyCode m_keyDown;
		/// <summary>
		/// The button number is ignored, unlike Unity, which tells the buttons apart.
		/// </summary>
		public static bool GetMouseButton (int button) { return m_bButton; }
		public static bool GetMouseButtonUp (int button) { return m_bButtonUp; }
		public static bool GetKeyDown (KeyCode key) { return key == m_keyDown; }
	}

	public static class Application {
		public static int loadedLevel;
	}

	// Kept in memory.
	public static class PlayerPrefs {
		private static Dictionary<string, int> s_ints = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { s_ints[key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return s_ints.GetValueOrDefault (key, defaultValue); }
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Button : MonoBehaviour {}
}
