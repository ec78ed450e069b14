/*
 * Plays the clip through Ego.PlayAudio each time a renderer on this object comes into a camera's
 * view.
 */
using UnityEngine;

public class PlayAudioWhenVisible : MonoBehaviour {
	public AudioClip clip;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnBecameVisible(){
		if (clip != null) {
			Ego.PlayAudio(clip);
		}
	}
	
	void OnBecameInvisible(){
	}
}
