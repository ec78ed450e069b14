using UnityEngine;

public class Splash : MonoBehaviour {

	public AudioClip pourwater;
	// Use this for initialization
	void Start () {
		// The camera fades in from black over one second when the splash starts.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.5f,1.0f);
	}


	public void ChangeAudio(){
		audio.clip = pourwater;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 下一个
	/// </summary>
	void Next(){
		// Waits 1 s, fades out over 0.5 s, then loads scene 1 once the fade is done.
		Invoke("FadeOut",1.0f);
	}

	void FadeOut(){
		iTween.CameraFadeTo(1.0f,0.5f);
		Invoke("NextLevel",0.5f);
	}

	void NextLevel(){
		Application.LoadLevel(1);
	}
}
