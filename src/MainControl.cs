/*
 * Starts the game from the first scene: loads LevelData, keeps this object across scene loads,
 * initialises Ego, opens the main scene and shows an ad spot. After each later scene load it fades
 * the camera in and rebinds Ego to the new scene. It routes the Escape key by current scene and
 * window, and opens the pause window when the app pauses mid-game with no window open. It also
 * holds a version string for display and comparison.
 */
using UnityEngine;

public class MainControl : MonoBehaviour {
	
	public GameObject[] totalScene;
	public GameObject[] windowList;
	public EgoTouch egoTouch;//触摸控制登记器
	
	//版本
	public UILabel versionLabel;
	[SerializeField] private string m_version;
	
	public CameraFade cameraFade;
	
	public int totalLevel = 1;
	void Start () {
		
		//全局数据
		LevelData.Init ();

		DontDestroyOnLoad (this.gameObject);

		//初始化部分引用
		Ego.Init ();

		//自动切换显示
		Ego.GoToMainScene ();
		
		AdScript.GetInstance().ShowSpot();
	}
	
	void OnLevelWasLoaded(){
		
		// Skipped until Ego reports it is initialised, so no fade or rebinding runs before Start
		// has finished its setup.
		if(!Ego.inited){
			return;
		}
		
		Ego.CameraFadeIn (1);
		setReferenceAgain ();
	}
	
	//当场景切换时，重新获取场景中的总引用 比如ego，相机等
	void setReferenceAgain(){
		Ego.CameraFocusToPlayer ();
		
		Ego.LevelReady ();
	}
	
	void OnApplicationPause() {
		if (GUIControl.currentScene.Equals (SceneState.Game) && GUIControl.currentWindow.Equals (WindowState.None)) {
			GUIControl.OpenWindow(WindowState.Pause);
		}
	}
	
	public void SetVersion(string version){
		
		m_version = version;
		versionLabel.text = "v" + version;
		
		
	}
		
	public bool EqualVersion(string version){
		// An unset or empty version never matches, not even an empty argument.
		return !string.IsNullOrEmpty (m_version) && m_version.Equals (version);
	}
	
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			//开始请求下一个页面 则返回按钮取消
			if (Ego.isShowAdSpot) {
				return;
			}
			
			if (GUIControl.currentScene.Equals (SceneState.Main)) {
				if (GUIControl.currentWindow.Equals (WindowState.None)) {
					GUIControl.OpenOrCloseWindow (WindowState.Quit);
				} else {
					GUIControl.CloseWindow (GUIControl.currentWindow);
				}
				
				//重玩游戏
			} else if (GUIControl.currentScene.Equals (SceneState.Game)) {
			
				//关卡失败弹窗时，按返回菜单无效
				if (GUIControl.currentWindow.Equals (WindowState.Revive)) {
					return;
				}

				// Toggles the pause window, so Escape both opens and closes it during play.
				GUIControl.OpenOrCloseWindow (WindowState.Pause);
			} else if (GUIControl.currentScene.Equals (SceneState.Credit)) {
				Ego.GoToMainScene ();
			}
		}

	}
	
	public string CurrentVersion{
		get{
			return m_version;
		}
	}
	
}
