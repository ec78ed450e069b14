/*
 * Button handlers that forward to the game's global scene and window calls, closing open windows
 * after changing level or scene.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void RestartLevel(){
		Ego.RestartLevel();
		CloseAllWindow();

	}

	public void GoToMainScene(){
		Ego.GoToMainScene();
		CloseAllWindow();
	}

	public void ExitFromLevel(){
		Ego.ExitFromLevel();
	}

	public void AppExit(){
		// The quit window is closed before quitting.
		CancleExit();
		Ego.Quit();
	}

	public void NextLevel(){
		Ego.GoToNextLevel();
		CloseAllWindow();
	}

	public void SeeWalkthrough(){
		Ego.ShowTipsInUiThread(Ego.Localize(LanguageInfo.NOT_OPENED));
	}

	public void GotoShop(){
		print ("进入商店");
	}

	//关闭退出
	public void CancleExit(){
		GUIControl.CloseWindow(WindowState.Quit);
	}

	//关闭暂停
	public void ClosePause(){
		GUIControl.CloseWindow(WindowState.Pause);
	}

	public void CloseAllWindow(){
		GUIControl.CloseAllWindow();
	}

	//全部开启
	public void AllLevelOpen(){
		// Finishing the last level index marks every level as open.
		Ego.FinishLevel(Ego.TotalLevel);
	}

}
