// Stand-in for the Unity player loop: scenes, frames, lifecycle calls, messages, invokes, coroutines, contacts and the Android activity, driven by the host program and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class Engine {
		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }

		public const float FrameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static List<Collider2D[]> contacts = new List<Collider2D[]> ();
		internal static Dictionary<string, string> onlineParams = new Dictionary<string, string> ();
		internal static List<Action> hostMessages = new List<Action> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysNext = new HashSet<KeyCode> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static bool loading;
		internal static int pendingLoad = -1;
		internal static double time;
		internal static float timeScale = 1;
		internal static int frameCount;
		internal static string dataPath, adObject;

		/// <summary>Every line the game printed since the last reset.</summary>
		public static List<string> Lines = new List<string> ();
		public static bool QuitRequested;
		public static int LoadedLevel = -1;

		static class Initial { public static Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object> (); }

		/// <summary>Forgets every object, scene and static value of the game and its stand-ins; dataPath holds PlayerPrefs.</summary>
		public static void Reset (string persistentDataPath = null) {
			LoadAll (Assembly.GetCallingAssembly (), new HashSet<string> ());
			string stubs = typeof(Engine).Assembly.GetName ().Name;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ().Where (a => a.GetName ().Name == stubs || a.GetReferencedAssemblies ().Any (n => n.Name == stubs))) {
				foreach (Type t in a.GetTypes ().Where (t => !t.ContainsGenericParameters && t != typeof(Initial))) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly)) {
						object value;
						if (!Initial.values.TryGetValue (f, out value)) {
							RuntimeHelpers.RunClassConstructor (t.TypeHandle);
							Initial.values [f] = value = f.GetValue (null);
						}
						f.SetValue (null, value is Array ? ((Array)value).Clone () : value is IEnumerable && !(value is string) ? Activator.CreateInstance (value.GetType (), value) : value);
					}
				}
			}
			dataPath = persistentDataPath;
		}

		static void LoadAll (Assembly a, HashSet<string> seen) {
			foreach (AssemblyName n in a.GetReferencedAssemblies ().Where (n => seen.Add (n.Name) && !n.Name.StartsWith ("System") && !n.Name.StartsWith ("xunit"))) {
				LoadAll (Assembly.Load (n), seen);
			}
		}

		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		public static void LoadScene (int index) {
			foreach (GameObject root in Roots ().Where (g => !g.keep).ToList ()) DestroyNow (root);
			loading = true;
			int first = objects.Count;
			try {
				scenes [index].Value ();
			} finally {
				loading = false;
			}
			LoadedLevel = index;
			foreach (GameObject go in objects.Skip (first).ToList ()) {
				foreach (Component c in go.components.ToList ()) {
					if (go.activeInHierarchy) Wake (c);
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) Call (b, "OnLevelWasLoaded", index, true);
		}

		/// <summary>
		/// Each call advances exactly one frame of FrameTime seconds scaled by timeScale, and runs
		/// FixedUpdate once, or not at all when timeScale is 0. In Unity, frame length follows real
		/// time, and the number of FixedUpdate calls per frame depends on how much time has passed.
		/// </summary>
		public static void Frame () {
			foreach (Action message in hostMessages.ToList ()) {
				hostMessages.Remove (message);
				message ();
			}
			frameCount++;
			time += FrameTime * timeScale;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode> ();
			List<MonoBehaviour> all = Behaviours ();
			foreach (MonoBehaviour b in all) Tick (b, null);
			if (timeScale > 0) {
				foreach (MonoBehaviour b in all) Tick (b, "FixedUpdate");
				foreach (Collider2D[] pair in contacts.ToList ()) {
					if (Touching (pair)) Touch (pair, "Stay");
					else Part (pair);
				}
			}
			foreach (MonoBehaviour b in all) Tick (b, "Update");
			RunInvokes ();
			foreach (Routine r in routines.ToList ()) {
				if (r.frame < frameCount && time >= r.wake - 1e-5) Step (r);
			}
			foreach (MonoBehaviour b in all) Tick (b, "LateUpdate");
			foreach (Object o in destroyQueue.ToList ()) {
				if (o is GameObject) DestroyNow ((GameObject)o);
				else if (Object.Alive (o)) Remove ((Component)o);
			}
			destroyQueue.Clear ();
			if (pendingLoad >= 0) {
				int index = pendingLoad;
				pendingLoad = -1;
				LoadScene (index);
			}
		}

		public static void Wait (float seconds) {
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !QuitRequested; i--) Frame ();
		}

		public static void Key (KeyCode key) {
			keysNext.Add (key);
		}

		public static void SetParam (string key, string value) {
			onlineParams [key] = value;
		}

		/// <summary>A tap, an animation event or a message from Android: the text argument is converted to the receiver's parameter type.</summary>
		public static void Send (string path, string method, string arg = null) {
			GameObject go = Require (path);
			if (go == null) return;
			bool found = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = Method (b.GetType (), method);
				if (m == null) continue;
				found = true;
				ParameterInfo[] ps = m.GetParameters ();
				Invoke (b, m, ps.Length == 0 ? null : new[]{ arg == null ? null : Convert.ChangeType (arg, ps [0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) });
			}
			if (!found) Print ("[engine] no receiver " + method + " on " + path);
		}

		public static void Hit (string a, string b) { Contact (a, b, true); }

		public static void Leave (string a, string b) { Contact (a, b, false); }

		static void Contact (string a, string b, bool touch) {
			GameObject ga = Require (a), gb = Require (b);
			if (ga == null || gb == null) return;
			Collider2D[] pair = { ga.GetComponent<Collider2D> (), gb.GetComponent<Collider2D> () };
			Collider2D[] known = contacts.FirstOrDefault (p => p.Contains (pair [0]) && p.Contains (pair [1]));
			if (!touch) {
				if (known != null) Part (known);
			} else if (known == null && Touching (pair)) {
				contacts.Add (pair);
				Touch (pair, "Enter");
			} else if (known == null) {
				Print ("[engine] no contact between " + a + " and " + b);
			}
		}

		static bool Touching (Collider2D[] pair) {
			return pair.All (c => c && c.enabled && c.gameObject.activeInHierarchy);
		}

		static void Touch (Collider2D[] pair, string phase) {
			bool trigger = pair [0].isTrigger || pair [1].isTrigger;
			for (int i = 0; i < 2; i++) {
				Collider2D other = pair [1 - i];
				Message (new[]{pair [i].gameObject}, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", trigger ? (object)other : new Collision2D { collider = other }, SendMessageOptions.DontRequireReceiver);
			}
		}

		static void Part (Collider2D[] pair) {
			contacts.Remove (pair);
			if (pair.All (c => (bool)c)) Touch (pair, "Exit");
		}

		public static GameObject Find (string path) {
			string[] parts = path.Trim ('/').Split ('/');
			foreach (GameObject go in objects.Where (g => g.name == parts [0] && g.activeInHierarchy)) {
				Transform t = parts.Length == 1 ? go.transform : go.transform.FindChild (string.Join ("/", parts.Skip (1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		static GameObject Require (string path) {
			GameObject go = Find (path);
			if (go == null) Print ("[engine] no active object " + path);
			return go;
		}

		/// <summary>The active objects under path (all roots when null), one a line, with what they show.</summary>
		public static string Show (string path = null) {
			List<string> lines = new List<string> ();
			IEnumerable<GameObject> tops = path == null ? Roots ().Where (g => g.activeInHierarchy) : new[]{ Require (path) }.Where (g => g != null);
			foreach (GameObject top in tops) Describe (top, 0, lines);
			return string.Join ("\n", lines);
		}

		static void Describe (GameObject go, int depth, List<string> lines) {
			IEnumerable<string> parts = go.components.Where (c => !(c is Behaviour) || ((Behaviour)c).enabled).Select (c => c.Describe ()).Where (d => !string.IsNullOrEmpty (d));
			lines.Add (new string (' ', depth * 2) + go.name + " " + go.transform.position + (parts.Any () ? " " + string.Join (" | ", parts) : ""));
			foreach (Transform child in go.transform.children.Where (c => c.gameObject.activeInHierarchy)) Describe (child.gameObject, depth + 1, lines);
		}

		internal static void Print (string line) {
			Lines.Add (line);
			Console.WriteLine (line);
		}

		internal static object Android (string method, object[] args) {
			Print ("[android] " + method + "(" + string.Join (", ", args) + ")");
			string value;
			switch (method) {
			case "setGameObject":
				adObject = (string)args [0];
				break;
			case "requestServerConfig":
				string key = (string)args [0];
				bool known = onlineParams.TryGetValue (key, out value);
				ToGame (known ? "ServerConfigOk" : "ServerConfigFail", known ? key + "[#*#]" + value : key);
				break;
			case "showSpot":
				ToGame ("SpotResult", "fail");
				break;
			case "closeSpot":
				return false;
			}
			return null;
		}

		static void ToGame (string method, string arg) {
			hostMessages.Add (() => {
				GameObject go = Find (adObject);
				if (go != null) go.SendMessage (method, arg, SendMessageOptions.DontRequireReceiver);
			});
		}

		internal static IEnumerable<GameObject> Roots () {
			return objects.Where (g => g.transform.parent == null);
		}

		internal static IEnumerable<GameObject> Tree (GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToList ()) {
				foreach (GameObject g in Tree (child.gameObject)) yield return g;
			}
		}

		static IEnumerable<GameObject> ActiveTree (GameObject go) {
			return new[]{go}.Concat (go.transform.children.Where (c => c.gameObject.active).SelectMany (c => ActiveTree (c.gameObject)));
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Tick (MonoBehaviour b, string method) {
			if (!Runs (b)) return;
			if (!b.started) {
				b.started = true;
				Call (b, "Start");
			}
			if (method != null && Runs (b)) Call (b, method);
		}

		static bool Runs (MonoBehaviour b) {
			return Object.Alive (b) && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Wake (Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Call (c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && c.gameObject.activeInHierarchy) Call (c, "OnEnable");
		}

		internal static void ActiveChanged (GameObject go, bool active) {
			if (loading) return;
			foreach (GameObject g in ActiveTree (go).ToList ()) {
				if (g.activeInHierarchy != active) continue;
				foreach (Component c in g.components.ToList ()) {
					if (active) Wake (c);
					else if (c is Behaviour && c.awoken && ((Behaviour)c).enabled) Call (c, "OnDisable");
				}
				if (!active) routines.RemoveAll (r => r.owner.gameObject == g);
			}
		}

		/// <summary>
		/// Only OnDisable is called before the object is dropped. Unity also calls OnDestroy on its
		/// scripts, which never happens here.
		/// </summary>
		static void DestroyNow (GameObject go) {
			if (go.destroyed) return;
			if (go.activeInHierarchy) {
				foreach (Behaviour b in go.components.OfType<Behaviour> ().Where (b => b.awoken && b.enabled).ToList ()) Call (b, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList ()) DestroyNow (child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove (go);
			invokes.RemoveAll (i => i.target.go == go);
			routines.RemoveAll (r => r.owner.go == go);
		}

		/// <summary>
		/// Removing a single component calls no OnDestroy here, unlike Unity.
		/// </summary>
		static void Remove (Component c) {
			if (c is Behaviour && c.awoken && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call (c, "OnDisable");
			c.gameObject.components.Remove (c);
			c.destroyed = true;
			invokes.RemoveAll (i => i.target == c);
			routines.RemoveAll (r => r.owner == c);
		}

		static void RunInvokes () {
			while (true) {
				Invocation next = invokes.Where (i => i.due <= time + 1e-5).OrderBy (i => i.due).FirstOrDefault ();
				if (next == null) break;
				if (next.repeat > 0) next.due += next.repeat;
				else invokes.Remove (next);
				Call (next.target, next.method);
			}
		}

		internal static void Step (Routine r) {
			routines.Remove (r);
			try {
				if (!r.body.MoveNext ()) return;
			} catch (Exception e) {
				Print ("[exception] " + e);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame here. Unity
			// treats special yield instructions such as WaitForEndOfFrame or WaitForFixedUpdate
			// according to their kind.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			routines.Add (r);
		}

		/// <summary>Instantiate: clones the hierarchy with its serialized fields, pointing references inside it at the clones.</summary>
		internal static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree (original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where (p => p.Key is Component).ToList ()) {
				for (Type t = pair.Key.GetType (); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if ((f.IsPublic && !f.IsNotSerialized) || f.IsDefined (typeof(SerializeField))) f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
					}
				}
			}
			loading = wasLoading;
			if (copy.activeInHierarchy && !loading) {
				foreach (GameObject g in Tree (copy).Where (g => g.activeInHierarchy).ToList ()) {
					foreach (Component c in g.components.ToList ()) Wake (c);
				}
			}
			return copy;
		}

		static GameObject CloneTree (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component cc = (Component)Activator.CreateInstance (c.GetType ());
				cc.go = copy;
				copy.components.Add (cc);
				map [c] = cc;
			}
			if (parent != null) copy.transform.parent = parent;
			foreach (Transform child in original.transform.children) CloneTree (child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (!ReferenceEquals (o, null) && map.ContainsKey (o)) return map [o];
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Message (IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets.ToList ()) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) received |= Call (b, name, value, value != null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Calls the method of that name declared on the component's class or its nearest base class that has one.</summary>
		internal static bool Call (Component c, string name, object value = null, bool hasValue = false) {
			MethodInfo m = Method (c.GetType (), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters ();
			if (ps.Length == 1 && hasValue && !ps [0].ParameterType.IsInstanceOfType (value)) {
				Debug.LogError ("Failed to call function " + name + " of class " + c.GetType ().Name + ": the parameter is a " + value.GetType ().Name);
				return true;
			}
			Invoke (c, m, ps.Length == 0 ? null : new[]{ hasValue ? value : null });
			return true;
		}

		static void Invoke (Component c, MethodInfo m, object[] args) {
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Print ("[exception] " + e.InnerException);
			}
		}

		static MethodInfo Method (Type type, string name) {
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue (key, out found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (m => m.Name == name && m.GetParameters ().Length <= 1).OrderBy (m => m.GetParameters ().Length).FirstOrDefault ();
			}
			methods [key] = found;
			return found;
		}
	}
}
