using UnityEngine;

public class MusicVolFix : MonoBehaviour {

	private AudioSource music;

	// Use this for initialization
	void Awake () {
		// The volume is only applied when an AudioSource is found here.
		music = GetComponent<AudioSource>();
		if(music == null){
			Debug.LogError(gameObject.name+"没有添加AudioSource组件");
		}
	}

	/// <summary>
	/// Re-applies the stored volume each time the object is enabled.
	/// </summary>
	void OnEnable(){
		UpdateVolume();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateVolume(){
		if(music){
			music.volume = EgoTool.musicVolume;
		}
	}
}
