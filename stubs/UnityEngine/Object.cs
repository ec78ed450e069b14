// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform): only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal static bool Alive (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static implicit operator bool (Object o) {
			return Alive (o);
		}

		public static bool operator == (Object a, Object b) {
			if (ReferenceEquals (a, b)) return true;
			if (!Alive (a) || !Alive (b)) return !Alive (a) && !Alive (b);
			return false;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy (Object obj) {
			if (Alive (obj)) Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}

		/// <summary>
		/// Only a GameObject can be cloned here, because any other Object fails the cast. Unity's
		/// Instantiate also accepts components and assets.
		/// </summary>
		public static Object Instantiate (Object original) {
			return Engine.Clone ((GameObject)original);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return (T)FindObjectsOfType (typeof(T)).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			Array result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[])result;
		}

		/// <summary>
		/// Gives just the name, while Unity's ToString appends the type in parentheses.
		/// </summary>
		public override string ToString () {
			return name;
		}
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component> ();
		[NonSerialized] internal bool keep;
		[NonSerialized] internal bool active = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = new Transform ();
			transform.go = this;
			components.Add (transform);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged (this, !was);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				if (GetComponent (req.type) == null) AddComponent (req.type);
			}
			Component c = (Component)Activator.CreateInstance (type);
			c.go = this;
			components.Add (c);
			if (!Engine.loading && activeInHierarchy) Engine.Wake (c);
			return c;
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component {
			return Engine.Tree (this).Where (g => includeInactive || g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public static GameObject Find (string name) {
			return Engine.Find (name);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Message (new[]{this}, methodName, value, options);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			List<GameObject> chain = new List<GameObject> ();
			for (Transform t = transform; t != null; t = t.parent) chain.Add (t.gameObject);
			Engine.Message (chain, methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options) {
			SendMessageUpwards (methodName, null, options);
		}

		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Message (Engine.Tree (this).Where (g => g.activeInHierarchy), methodName, value, options);
		}

		public void BroadcastMessage (string methodName, SendMessageOptions options) {
			BroadcastMessage (methodName, null, options);
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		internal virtual string Describe () {
			return null;
		}

		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : Component { return go.GetComponents<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return go.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T> (includeInactive); }
		public bool CompareTag (string tag) { return go.CompareTag (tag); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage (methodName, value, options); }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage (methodName, options); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards (methodName, value, options); }
		public void SendMessageUpwards (string methodName, SendMessageOptions options) { go.SendMessageUpwards (methodName, options); }
		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage (methodName, value, options); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { go.BroadcastMessage (methodName, options); }
	}

	public class Behaviour : Component {
		[SerializeField] bool mEnabled = true;

		public bool enabled {
			get { return mEnabled; }
			set {
				if (mEnabled == value) return;
				mEnabled = value;
				if (awoken && go.activeInHierarchy) Engine.Call (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke () {
			Engine.invokes.RemoveAll (i => i.target == this);
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName);
		}

		public bool IsInvoking (string methodName) {
			return Engine.invokes.Exists (i => i.target == this && i.method == methodName);
		}

		/// <summary>
		/// Returns nothing and starts even on an inactive object. Unity returns a Coroutine and
		/// refuses with an error when the object is inactive.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (new Engine.Routine { owner = this, body = routine });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component, IEnumerable {
		[SerializeField] Vector3 mPosition;
		[SerializeField] Vector3 mScale = Vector3.one;
		[SerializeField] Vector3 mRotation;
		[NonSerialized] Transform mParent;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return mPosition; } set { mPosition = value; } }
		public Vector3 localScale { get { return mScale; } set { mScale = value; } }
		/// <summary>
		/// Returns the summed Rotate angles unwrapped and has no setter. Unity's eulerAngles can be
		/// set and its values lie between 0 and 360.
		/// </summary>
		public Vector3 eulerAngles { get { return mRotation; } }

		/// <summary>
		/// The world position adds up the parents' local positions only. Unity also applies each
		/// parent's rotation and scale.
		/// </summary>
		public Vector3 position {
			get { return mParent == null ? mPosition : mParent.position + mPosition; }
			set { mPosition = mParent == null ? value : value - mParent.position; }
		}

		public Transform parent {
			get { return mParent; }
			set {
				Vector3 world = position;
				bool was = go.activeInHierarchy;
				if (mParent != null) mParent.children.Remove (this);
				mParent = value;
				if (value != null) value.children.Add (this);
				position = world;
				if (was != go.activeInHierarchy) Engine.ActiveChanged (go, !was);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string path) {
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate (Vector3 translation) {
			position += translation;
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}

		public void Rotate (Vector3 eulers) {
			mRotation += eulers;
		}

		internal override string Describe () {
			string rotation = mRotation.z == 0 ? null : "rotation " + (mRotation.z % 360).ToString ("0.#");
			string scale = mScale.x == 1 && mScale.y == 1 && mScale.z == 1 ? null : "scale " + mScale;
			return string.Join (" ", new[]{ rotation, scale }.Where (s => s != null));
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}
}
