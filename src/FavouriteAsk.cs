/*
 * Schedules a one-time favourite prompt 20 minutes after start unless the player already answered.
 * Either answer saves false in PlayerPrefs so later starts skip it.
 */
using UnityEngine;

public class FavouriteAsk : MonoBehaviour {

	private const string SAVE_KEY = "AskFavourite";

	//延迟弹出
	private float alertTime = 20*60;

	// Use this for initialization
	void Start () {
		if(AskFavourite){
			Invoke("AskFavouriteAlert", alertTime);
		}
	}

	void AskFavouriteAlert(){
		// The dialog callbacks are method names on this object, passed together with its name.
		Ego.ShowAlertDialog(gameObject.name, Ego.Localize(LanguageInfo.TITLE_FAVOURITE),
		                     Ego.Localize(LanguageInfo.DESC_FAVOURITE),
		                     Ego.Localize(LanguageInfo.CONFIRM_FAVOURITE), string.Empty,
		                     Ego.Localize(LanguageInfo.CANCLE_FAVOURITE), "ConfirmFavourite", string.Empty, "CancleFavourite");
	}

	void ConfirmFavourite(){
		AskFavourite = false;
		EgoTool.OpenURL(APPInfo.ANDROID_URL);
	}

	void CancleFavourite(){
		AskFavourite = false;
	}

	bool AskFavourite{
		set{
			PlayerPrefs.SetString(SAVE_KEY, value?"1":"0");
		}
		get{
			// A missing key counts as true, so a first run asks.
			if(PlayerPrefs.HasKey(SAVE_KEY)){
				return PlayerPrefs.GetString(SAVE_KEY)=="1";
			} 
			return true;
		}
	}
}
