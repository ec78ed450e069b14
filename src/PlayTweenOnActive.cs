/*
 * Replays every UITweener on the object each time the object becomes active.
 */
using UnityEngine;

public class PlayTweenOnActive : PlayUITweens {
	void Start () {
	}
	
	void Update () {
	}
	
	void OnEnable() {
		PlayTweens ();
	}
}
