/*
 * Collects this object's UITweener components once in Awake. PlayTweens resets each one to its
 * start and enables it, so all of them play again from the beginning.
 */
using UnityEngine;

public class PlayUITweens : MonoBehaviour {

	private UITweener[] tweens;

	void Awake () {
		tweens = GetComponents<UITweener> ();
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void PlayTweens(){
		foreach (UITweener tween in tweens) {
			tween.Reset();
			tween.enabled = true;
		}
	}
}
