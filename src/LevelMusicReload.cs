/*
 * Each time the object is enabled, plays the current level's background music, loaded from
 * Resources at folder plus that level's music cell. It does nothing before LevelData is
 * initialised and logs an error when the clip is missing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LevelMusicReload : MonoBehaviour {
	public string folder = string.Empty;

	void Start () {
	}
	
	void OnEnable(){
		if (LevelData.IsInit) {
			UpdateMusic ();
		}
	}
	
	void onDisable(){
	}
	
	//根据当前关卡加载背景音乐
	private void UpdateMusic(){
		if (!enabled) {
			return;
		}
		int level = Ego.CurrentLevel;
		string music = LevelData.GetLevelConfig (level, "music");
		if (music == null) {
			return;
		}
		string path = folder + "/" + music;
		AudioClip clip = Resources.Load (path, typeof(AudioClip)) as AudioClip;
		if (clip != null) {
			audio.clip = clip;
			audio.Play ();
		} else {
			Debug.LogError ("第【" + level + "】关声音加载出错：" + path);
		}
	}
}
