// Replacement for NGUI's NGUITools sound helpers and Localization: one shared AudioSource, and `key = value` language files.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools {
	static AudioSource source;

	public static float soundVolume {
		get { return PlayerPrefs.GetFloat ("Sound", 1); }
		set { PlayerPrefs.SetFloat ("Sound", value); }
	}

	/// <summary>Plays the clip once at volume times soundVolume; nearly silent sounds are skipped.</summary>
	public static void PlaySound (AudioClip clip, float volume) {
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return;
		if (!source) {
			GameObject go = new GameObject ("NGUI Sound");
			Object.DontDestroyOnLoad (go);
			source = go.AddComponent<AudioSource> ();
		}
		source.PlayOneShot (clip, volume);
	}
}

public class Localization : MonoBehaviour {
	public static Localization instance;
	public TextAsset[] languages;
	Dictionary<string, string> words = new Dictionary<string, string> ();
	string language;

	void Awake () {
		instance = this;
		currentLanguage = PlayerPrefs.GetString ("Language", languages [0].name);
	}

	/// <summary>Setting it loads the `key = value` lines of the language file of that name and remembers the choice.</summary>
	public string currentLanguage {
		get { return language; }
		set {
			TextAsset asset = languages.FirstOrDefault (l => l != null && l.name == value);
			if (asset == null) return;
			language = value;
			words = asset.text.Split ('\n').Select (l => l.Split (new[]{'='}, 2)).Where (p => p.Length == 2)
				.GroupBy (p => p [0].Trim ()).ToDictionary (g => g.Key, g => g.Last () [1].Trim ().Replace ("\\n", "\n"));
			PlayerPrefs.SetString ("Language", value);
		}
	}

	public static string Localize (string key) {
		string value;
		return instance != null && instance.words.TryGetValue (key, out value) ? value : key;
	}
}
