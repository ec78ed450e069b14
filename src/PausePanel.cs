/*
 * Pauses the game through Ego while this panel is enabled and resumes it when the panel is
 * disabled.
 */
using UnityEngine;

/// <summary>
/// GUI暂停窗口脚本
/// </summary>
public class PausePanel : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
	
	void OnEnable() {
		Ego.PauseGame ();
	}
	
	void OnDisable() {
		Ego.ResumeGame ();
	}
}
