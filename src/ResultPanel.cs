/*
 * Shows the end-of-level results when enabled, using the shared level score. Coin, time and jewel
 * counts are filled at once in the "lose" colour. Each earned star is then revealed one after
 * another by timed Invoke calls, and each reveal recolours its row and plays a sound shortly
 * after. Disabling the panel cancels any reveals still pending.
 */
using UnityEngine;

public class ResultPanel : MonoBehaviour {

	public UILabel coinText;
	public UILabel timeText;
	public ItemList jewelList;
	public ItemList starList;
	public UIImageButton nextLevelBtn;
	public Color getTextColor;
	public Color loseTextColor;

	public AudioClip goalAudio;
	public UILabel coinTitle;
	public UILabel timeTitle;
	public UILabel jewelTitle;
	public AudioClip starAudio;

	/// <summary>
	/// Read on each access, so the panel reflects whatever score is current when enabled.
	/// </summary>
	private LevelScore Score{get{return GUIControl.Score;}}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		if(goalAudio){
			Ego.PlayAudio(goalAudio);
		}
		UpdateCoin();
		UpdateTime();
		UpdateJewel();
		UpdateStar();
	}

	void OnDisable(){
		// Stops star reveals and sounds left pending if the panel closes mid-animation.
		CancelInvoke();
	}

	void OnNextBtn(){
		// When the next level is locked, the button falls back to level select.
		if(!Ego.IsNextLevelOpened){
			OnBack();
			return;
		}
		Ego.GoToNextLevel();
	}

	void OnBack(){
		Ego.ChangeScene(SceneState.LevelSelect);
	}

	/// <summary>
	/// 更新金币数量
	/// </summary>
	private void UpdateCoin(){
		coinText.text = Score.CurCoinCount + "/" + Score.CurTotalCoin;
		coinTitle.color = coinText.color = loseTextColor;
	}

	private void UpdateTime(){
		// Seconds are shown as a TimeSpan string, e.g. 75 becomes "00:01:15".
		timeText.text = System.TimeSpan.FromSeconds(Score.SpendTime).ToString();
		timeTitle.color = timeText.color = loseTextColor;
	}

	private void UpdateJewel(){
		jewelList.getCount = Score.CurJewelCount;
		jewelList.totalCount = Score.CurTotalJewel;
		jewelList.UpdateData();
		jewelTitle.color = loseTextColor;
	}

	private void UpdateStar(){
		starList.Clean();
		// Stars are staggered 0.8 s apart from 0.5 s, counting only earned ones. With coin and
		// jewel earned but not time, these are at 0.5 s and 1.3 s.
		float initDelay = 0.5f;
		float delayAdd = 0.8f;

		if(Score.CoinStarGet){
			Invoke("AddCoinStar",initDelay);
			initDelay += delayAdd;
		}
		if(Score.TimeStarGet){
			Invoke("AddTimeStar",initDelay);
			initDelay += delayAdd;
		}
		if(Score.JewelStarGet){
			Invoke("AddJewelStar",initDelay);
			initDelay += delayAdd;
		}
	}

	void AddCoinStar(){
		AddStar();
		coinTitle.color = coinText.color = getTextColor;
	}

	void AddTimeStar(){
		AddStar();
		timeTitle.color = timeText.color = getTextColor;
	}

	void AddJewelStar(){
		AddStar();
		jewelTitle.color = getTextColor;
	}

	void AddStar(){
		starList.AddItem(true);
		// The star sound trails each star by 0.3 s.
		Invoke("PlayGetAudio",0.3f);
	}

	void PlayGetAudio(){
		if(starAudio != null){
			Ego.PlayAudio(starAudio);
		}
	}

}
