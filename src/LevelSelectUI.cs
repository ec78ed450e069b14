/*
 * Switches a level-select screen between a chapter list and a level list. Escape backs out one
 * step: from levels to chapters, then from chapters to the main scene. While enabled it sets
 * stickyPress on the NGUI camera for its layer, and it restores the earlier value when disabled.
 */
using UnityEngine;

public class LevelSelectUI : MonoBehaviour {
	public UILabel curStarNum;
	public LevelList levelList;
	public GameObject chapterList;
	
	private bool isChapterStep = false;
	
	private bool lastStickPress = false;
	
	private UICamera uicamera;

	void Start () {
	
	}
	
	void Awake(){
		uicamera = UICamera.FindCameraForLayer (this.gameObject.layer);
	}

	void Update () {
		if (enabled && Input.GetKeyDown(KeyCode.Escape)) {
			OnBack();
		}
	}
	
	void OnEnable(){
		if (LevelData.IsInit) {
			UpdateUI (true);
			UpdateInfo ();
		}
		
		if(uicamera != null){
			// The previous value is kept so OnDisable can put it back.
			lastStickPress = uicamera.stickyPress;
			uicamera.stickyPress = true;
		}
	}
	
	void OnDisable(){
		if (uicamera != null) {
			uicamera.stickyPress = lastStickPress;
		}
	}

	public void OnBack() {
		if (isChapterStep) {
			Ego.GoToMainScene ();
		} else {
			UpdateUI(true);
		}
	}
	
	private void OnChapterSelect(int chapter){
		GotoLevelSelect (chapter);
	}
	
	private void GotoLevelSelect (int chapter){
		UpdateUI (false);
		levelList.UpdateLevelList (chapter);
	}
	
	
	private void UpdateInfo(){
		curStarNum.text = LevelData.TotalStar.FixZero (3);
	}
	
	/// <summary>
	/// Fades the camera in on every switch; the flag decides what Escape does next.
	/// </summary>
	private void UpdateUI(bool isChapter){
		Ego.CameraFadeIn (0.5f);
		isChapterStep = isChapter;
		if (isChapterStep) {
			levelList.gameObject.SetActive (false);
			chapterList.SetActive(true);
		} else {
			levelList.gameObject.SetActive (true);
			chapterList.SetActive(false);
		}
	}
}
