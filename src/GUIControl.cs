/*
 * Static UI switchboard that shows one scene root and tracks one current window, using arrays held
 * by Ego.MainControl. Scene and window enum values index those arrays directly. ChangeWindow acts
 * only when the requested window differs from currentWindow, so CloseWindow clears currentWindow
 * first and then hides the named window.
 */
using UnityEngine;

public static class GUIControl {

	private static LevelScore score;

	public static SceneState currentScene = SceneState.None;

	public static WindowState currentWindow = WindowState.None;

	public static void ChangeSceneUI(SceneState state){
		if(currentScene != state) {
			currentScene = state;
			int total = TotalScene.Length;
			bool show;
			GameObject scene;
			for(int i=0; i<total; i++){
				// Only the entry whose index equals the state is shown, and null entries are
				// skipped.
				show = (i==(int)state);
				scene = TotalScene[i];
				if(scene){
					scene.SetActive(show);
				}
			}
		}
	}

	public static void OpenWindow(WindowState name){
		OpenWindow(name, false);
	}

	public static void OpenWindow(WindowState name, bool closeCurrent){
		if(closeCurrent){
			CloseCurrentWindow();
		}
		ChangeWindow(name, true);
	}

	public static void CloseWindow(WindowState name){
		currentWindow = WindowState.None;
		ChangeWindow(name, false);
	}

	public static void CloseCurrentWindow(){
		CloseWindow(currentWindow);
	}

	public static void CloseAllWindow(){
		int total = TotalWindow.Length;
		for(int i=0; i<total; i++){
			// Each index is treated as a WindowState, so every entry in windowList is hidden.
			CloseWindow((WindowState)i);
		}
	}

	public static void OpenOrCloseWindow(WindowState name) {
		// Acts as a toggle: the current window closes, and any other window opens without closing
		// the current one.
		if(currentWindow.Equals(name)){
			CloseWindow(name);
		} else {
			OpenWindow(name);
		}
	}

	static void ChangeWindow(WindowState name, bool show){
		if(!currentWindow.Equals(name)){ 
			if(show){
				currentWindow = name;
			}
			if(!name.Equals(WindowState.None)){
				// None has no array entry, so it is only tracked, never activated.
				TotalWindow[(int)name].SetActive(show);
			}
		}
	}

	public static void ShowTouch(){
		// The touch controls are reached only after Ego is initialised.
		if(Ego.inited){
			Ego.MainControl.egoTouch.Show();
		}
	}
	
	public static void CloseTouch(){
		if(Ego.inited){
			Ego.MainControl.egoTouch.Hide();
		}
    }

	public static GameObject FindGameObject(string name){
		return GameObject.Find(name);
	}

	public static LevelScore Score{
		get{
			// The score is found once with FindObjectOfType and reused until the cached object is
			// destroyed.
			if(!score){
				score =  GameObject.FindObjectOfType<LevelScore>();
			}
			return score;
		}
	}

	public static GameObject[] TotalScene{
		get{
			return Ego.MainControl.totalScene;
		}
	}

	public static GameObject[] TotalWindow{
		get{
			return Ego.MainControl.windowList;
		}
	}
}
