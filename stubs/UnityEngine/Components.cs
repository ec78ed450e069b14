// Stand-in for the Unity engine's built-in components (2D physics, rendering, camera, animator, audio) and the Android bridge: only what the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;

		internal override string Describe () { return isTrigger ? "trigger" : null; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 center;
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Vector2 point, float radius) {
			Vector2 c = Center, h = Half;
			float dx = System.Math.Max (System.Math.Abs (point.x - c.x) - h.x, 0), dy = System.Math.Max (System.Math.Abs (point.y - c.y) - h.y, 0);
			return dx * dx + dy * dy <= radius * radius;
		}

		/// <summary>
		/// Tests 21 evenly spaced points from a to b, so a box narrower than a twentieth of the
		/// segment can be missed; Unity's Linecast tests the whole segment.
		/// </summary>
		internal bool Crosses (Vector2 a, Vector2 b) {
			for (int i = 0; i <= 20; i++) {
				if (Overlaps (a + (b - a) * (i / 20f), 0)) return true;
			}
			return false;
		}

		Vector2 Center { get { Vector3 s = transform.localScale; return (Vector2)transform.position + new Vector2 (center.x * s.x, center.y * s.y); } }
		Vector2 Half { get { Vector3 s = transform.localScale; return new Vector2 (System.Math.Abs (size.x * s.x) / 2, System.Math.Abs (size.y * s.y) / 2); } }
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce (Vector2 force) {
			velocity += force * (Engine.FrameTime / mass);
		}

		internal override string Describe () { return "velocity " + velocity + (isKinematic ? " kinematic" : ""); }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		/// <summary>
		/// Only enabled box colliders are searched, unlike Unity, which checks every 2D collider
		/// type.
		/// </summary>
		static IEnumerable<BoxCollider2D> Boxes (int layerMask) {
			return Object.FindObjectsOfType (typeof(BoxCollider2D)).Cast<BoxCollider2D> ().Where (b => b.enabled && (layerMask & (1 << b.gameObject.layer)) != 0);
		}

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			return Boxes (layerMask).FirstOrDefault (b => b.Overlaps (point, radius));
		}

		public static RaycastHit2D Linecast (Vector2 start, Vector2 end, int layerMask) {
			return new RaycastHit2D { collider = Boxes (layerMask).FirstOrDefault (b => b.Crosses (start, end)) };
		}

		/// <summary>Contacts come from the host, not from a simulation, so there is nothing to ignore.</summary>
		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) {
		}
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material ()); } }
		internal override string Describe () { return mMaterial == null ? null : "offset " + mMaterial.mainTextureOffset; }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		internal override string Describe () { return ("sprite " + (sprite == null ? "none" : sprite.name) + " " + color + " " + base.Describe ()).TrimEnd (); }
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;
		public int cullingMask = -1;

		public static Camera main {
			get { return (Camera)Object.FindObjectsOfType (typeof(Camera)).FirstOrDefault (c => ((Camera)c).CompareTag ("MainCamera")); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
			float h = orthographicSize * 2, w = h * pw / ph;
			Vector3 d = position - transform.position;
			return new Vector3 (rect.x * Screen.width + (d.x / w + 0.5f) * pw, rect.y * Screen.height + (d.y / h + 0.5f) * ph, d.z);
		}

		internal override string Describe () { return "rect " + rect + " size " + orthographicSize; }
	}

	public class Animator : Behaviour {
		internal Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) { values [name] = value; }

		/// <summary>
		/// Each call adds one to a counter that is never consumed; in Unity a trigger stays set
		/// until a transition uses it.
		/// </summary>
		public void SetTrigger (string name) {
			object count;
			values [name] = values.TryGetValue (name, out count) ? (int)count + 1 : 1;
		}

		internal override string Describe () { return string.Join (" ", values.Select (v => v.Key + "=" + v.Value)); }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play () { PlayOneShot (clip, 1); }

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			if (clip != null) Engine.Print (string.Format ("[audio] {0} {1:0.##}", clip.name, volume * volumeScale));
		}

		internal override string Describe () { return clip == null ? null : "clip " + clip.name + " volume " + volume.ToString ("0.##"); }
	}

	public class AndroidJavaObject {
		public void Call (string methodName, params object[] args) { Engine.Android (methodName, args); }

		public T Call<T> (string methodName, params object[] args) { return (T)(Engine.Android (methodName, args) ?? default(T)); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) { }

		/// <summary>
		/// Returns a new empty object whatever the field name, while Unity reads that static Java
		/// field.
		/// </summary>
		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject, new() { return new T (); }
	}
}
