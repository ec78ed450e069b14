/*
 * Keys for localized strings for the update prompt, the favourite prompt and general text; callers
 * pass them to Ego.Localize.
 */
using UnityEngine;

public static class LanguageInfo {

	public static string CONFIRM_UPDATE = "confirmUpdate";
	public static string IGNORE_UPDATE = "ignoreUpdate";
	public static string CANCLE_UPDATE = "cancleUpdate";
	public static string TITLE_UPDATE = "updateTitle";
	public static string NEWEST_UPDATE = "newestUpdate";

	public static string TITLE_FAVOURITE = "favouriteTitle";
	public static string DESC_FAVOURITE = "favouriteDesc";
	public static string CONFIRM_FAVOURITE = "favouriteConfirm";
	public static string CANCLE_FAVOURITE = "favouriteCancle";

	//未开启,未打开提示
	public static string NOT_OPENED = "notOpened";
	/// <summary>
	/// These values are lookup keys, not the text shown.
	/// </summary>
	public static string GAME_NAME = "appName";
	public static string SHARE_INFO = "shareInfo";
	public static string SHARE_RESULT = "shareResult";
	public static string REVIVE_DESC = "ReviveDesc";
	
	public static string COIN = "Coin";
}
