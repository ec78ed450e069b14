// Stand-in for the Unity engine's value types, attributes and small static services (time, input, log, screen, application, preferences, resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return a + (b - a) * t;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color (1, 1, 1); } }

		public override string ToString () { return string.Format ("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }

		public override string ToString () { return string.Format ("(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float Clamp01 (float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Abs (float f) { return Math.Abs (f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Random {
		static System.Random random;

		/// <summary>
		/// Seeded with 0, so a fresh process always draws the same sequence, where Unity seeds its
		/// generator differently each run. Unity's float Range can also return max, which
		/// NextDouble never lets this one reach.
		/// </summary>
		public static float Range (float min, float max) {
			if (random == null) random = new System.Random (0);
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum KeyCode { Escape }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }

	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Every frame has the same length, FrameTime times timeScale. Unity's deltaTime follows
		/// the real duration of each frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Print (message == null ? "Null" : message.ToString ()); }
		public static void LogError (object message) { Engine.Print ("[error] " + message); }
		/// <summary>
		/// Draws nothing, while Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end) { }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 800 by 480 here, where Unity reports the actual screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application {
		/// <summary>
		/// Always Android here, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath {
			get {
				string path = Engine.dataPath ?? Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
					?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "platformer");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static void LoadLevel (int index) { Engine.pendingLoad = index; }

		public static void LoadLevel (string name) {
			int index = Engine.scenes.FindIndex (s => s.Key == name);
			if (index < 0) Debug.LogError ("Level '" + name + "' is not in the build");
			else LoadLevel (index);
		}

		public static void Quit () {
			Engine.Print ("[app] Quit");
			Engine.QuitRequested = true;
		}

		/// <summary>
		/// Only prints the request, while Unity opens the URL or saves the screenshot.
		/// </summary>
		public static void OpenURL (string url) { Engine.Print ("[app] OpenURL " + url); }

		public static void CaptureScreenshot (string filename) { Engine.Print ("[app] CaptureScreenshot " + filename); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath)) : new Dictionary<string, string> ();
				}
				return prefs;
			}
		}

		/// <summary>
		/// Writes the whole file on every set. Unity writes preferences on PlayerPrefs.Save or when
		/// the application quits.
		/// </summary>
		static void Set (string key, string value) {
			Prefs [key] = value;
			File.WriteAllText (FilePath, JsonSerializer.Serialize (prefs));
		}

		static string Get (string key, string kind) {
			string value;
			return Prefs.TryGetValue (key, out value) && value.StartsWith (kind) ? value.Substring (2) : null;
		}

		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static void SetInt (string key, int value) { Set (key, "i:" + value); }
		public static void SetFloat (string key, float value) { Set (key, "f:" + value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, "s:" + value); }
		public static int GetInt (string key, int defaultValue = 0) { string v = Get (key, "i:"); return v == null ? defaultValue : int.Parse (v); }
		public static float GetFloat (string key, float defaultValue = 0) { string v = Get (key, "f:"); return v == null ? defaultValue : float.Parse (v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, "s:") ?? defaultValue; }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Texture2D : Object {
		internal byte[] data;
		/// <summary>
		/// Returns the loaded file's bytes unchanged instead of encoding the texture's pixels as
		/// Unity does.
		/// </summary>
		public byte[] EncodeToPNG () { return data; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class PhysicsMaterial2D : Object { }

	public static class Resources {
		static Dictionary<string, Object> cache = new Dictionary<string, Object> ();

		static string Root { get { return Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		public static Object Load (string path) { return Load (path, typeof(Object)); }

		public static Object Load (string path, Type type) {
			string dir = Path.GetDirectoryName (Path.Combine (Root, path));
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : LoadFile (file, type);
		}

		public static Object[] LoadAll (string path, Type type) {
			string dir = Path.Combine (Root, path);
			if (!Directory.Exists (dir)) return new Object[0];
			return Directory.GetFiles (dir).OrderBy (f => f, StringComparer.Ordinal).Select (f => LoadFile (f, type)).Where (o => o != null).ToArray ();
		}

		static Object LoadFile (string file, Type type) {
			string ext = Path.GetExtension (file).ToLowerInvariant ();
			Type kind = ext == ".png" ? (type == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D)) : ext == ".wav" ? typeof(AudioClip) : typeof(TextAsset);
			if (!type.IsAssignableFrom (kind)) return null;
			string key = file + "|" + kind.Name;
			Object asset;
			if (!cache.TryGetValue (key, out asset)) {
				asset = (Object)Activator.CreateInstance (kind);
				asset.name = Path.GetFileNameWithoutExtension (file);
				if (asset is TextAsset) ((TextAsset)asset).text = File.ReadAllText (file);
				if (asset is Texture2D) ((Texture2D)asset).data = File.ReadAllBytes (file);
				cache [key] = asset;
			}
			return asset;
		}
	}

	public static class LayerMask {
		static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };

		public static int NameToLayer (string layerName) {
			// An unknown name gets a new number from 8 upward. For example, the first unknown name
			// gives 8 + 2 - 2 = 8. Unity returns -1 for a layer that is not defined.
			if (!layers.ContainsKey (layerName)) layers [layerName] = 8 + layers.Count - 2;
			return layers [layerName];
		}
	}
}
