using UnityEngine;

public class RevivePanel : MonoBehaviour {
	public UILabel costDesc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		UpdateInfo();
	}

	void UpdateInfo(){
		// Revive cost shown to the player is fixed at 20 coins.
		int cost = 20;
		costDesc.text = Ego.Localize(LanguageInfo.REVIVE_DESC,cost,Ego.Localize(LanguageInfo.COIN));
	}

	void ClickRevive(){
		// Adds health and closes the window.
		GUIControl.Score.AddHealth();
		GUIControl.CloseWindow(WindowState.Revive);
	}

}
