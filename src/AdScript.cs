/*
 * Runs an in-app update check on top of the ad SDK base class. Awake starts the SDK, and Start
 * asks the server for the versioninfos entry after one second; when that request succeeds,
 * CheckForUpdate runs. The entry is one string split into version, description, display type and
 * download URL, read through the properties at the end. The check is put off while an ad spot is
 * showing, and SpotClose runs it afterwards. ClickToCheckVersion clears allowSkipVersion, so a
 * version the player ignored still prompts and an up-to-date result shows a tip.
 */
using System;
using UnityEngine;


public class AdScript : YouMiAD {

	private const string VERSION_INFO = "versioninfos";

	private static AdScript instance;

	// Use this for initialization
	void Awake () {
		string pid = "YOUR_APP_ID";
		string appSecret = "YOUR_APP_SECRET";

		base.InitSDK (pid, appSecret, false);
	    YouMiADSDK.showAd = true;

	}

	private bool hasCheckUpdate;
	private bool allowSkipVersion;

	// Use this for initialization
	void Start () {
		allowSkipVersion = true;
		// RequestServerData clears hasCheckUpdate before it asks for the entry.
		Invoke("RequestServerData", 1f);
	}

	public void ShowMoreGame(){
		if(!YouMiADSDK.showAd){
			Ego.ShowTipsInUiThread(Ego.Localize(LanguageInfo.NOT_OPENED));
			return;
		}
		ShowOfferDialog ();
	}

	private void ClickToCheckVersion(){
		// With this false, CheckForUpdate prompts even for an ignored version and reports when no
		// newer version exists.
		allowSkipVersion = false;
		RequestServerData ();
	}

	private void RequestServerData(){
		hasCheckUpdate = false;
		RequestServerConfig (VERSION_INFO);
	}

	protected override void ServerConfigDoFail (string key){
		base.ServerConfigDoFail (key);
		// A failed request restores the default, so later checks skip the ignored version again.
		allowSkipVersion = true;
	}

	private void ConfirmUpdate(string info){
		EgoTool.OpenURL(DownLoadURL);
	}

	private void CancleUpdate(string info){
	}

	private void IgnorUpdate(string info){
		// Kept in PlayerPrefs, so the choice lasts between sessions.
		IgnoreVersion = ServerVersion;
	}

	protected override void ServerConfigDoSuccess (string key){
		base.ServerConfigDoSuccess (key);
		if (key.Equals (VERSION_INFO)) {
			CheckForUpdate();
		}
	}

	private void CheckForUpdate(){
		// Returns before setting hasCheckUpdate, so SpotClose knows it still has to run the check.
		if (Ego.isShowAdSpot) {
			return;
		}
		hasCheckUpdate = true;
		if (HasVersionInfo) {
			if (CompareVersion (ServerVersion, Ego.MainControl.CurrentVersion) > 0) {
				if(allowSkipVersion && IgnoreVersion == ServerVersion){
					return;
				}
				// int.Parse throws if the third field is not numeric.
				if(UpdateType == (int)UpdateShowType.no_show){
					return;
				}
				string confirmBtn = string.Empty;
				string ignorBtn = string.Empty;
				string cancleBtn = string.Empty;
				// Types outside 1 to 3 fall to the default and get all three labels, the same as
				// type 1.
				switch(UpdateType){
				case (int)UpdateShowType.confirm_ignore_cancle:
					confirmBtn = Ego.Localize(LanguageInfo.CONFIRM_UPDATE);
					ignorBtn = Ego.Localize(LanguageInfo.IGNORE_UPDATE);
					cancleBtn  = Ego.Localize(LanguageInfo.CANCLE_UPDATE);
					break;
				case (int)UpdateShowType.confirm:
					confirmBtn = Ego.Localize(LanguageInfo.CONFIRM_UPDATE);
					break;
				case (int)UpdateShowType.confirm_cancle:
					confirmBtn = Ego.Localize(LanguageInfo.CONFIRM_UPDATE);
					cancleBtn  = Ego.Localize(LanguageInfo.CANCLE_UPDATE);
					break;
				default:
					confirmBtn = Ego.Localize(LanguageInfo.CONFIRM_UPDATE);
					ignorBtn   = Ego.Localize(LanguageInfo.IGNORE_UPDATE);
					cancleBtn  = Ego.Localize(LanguageInfo.CANCLE_UPDATE);
					break;
				}
				string updateMsg = UpdateDesc;
				// The server marks line breaks with #N#, so "Fixes#N#New levels" becomes two
				// lines.
				updateMsg = System.Text.RegularExpressions.Regex.Replace(updateMsg,"#N#","\n");
				
				// Each of the last three strings names a handler method in this script.
				Ego.ShowAlertDialog(gameObject.name, Ego.Localize(LanguageInfo.TITLE_UPDATE), updateMsg, confirmBtn, ignorBtn, cancleBtn, 
				                    "ConfirmUpdate", "IgnorUpdate", "CancleUpdate");
			} else if(!allowSkipVersion) {
				// Only reached when allowSkipVersion is false.
				Ego.ShowTipsInUiThread (Ego.Localize(LanguageInfo.NEWEST_UPDATE), (int)Ego.TipTime.TIME_SHORT);
			}
		}
	}

	/// <summary>
	/// Dotted versions compare part by part as numbers, so 1.10 is newer than 1.9; others compare
	/// as text, ignoring case.
	/// </summary>
	private static int CompareVersion(string a, string b){
		Version va, vb;
		// Version.TryParse needs two to four numeric parts. A bare "2" against "10" fails to parse
		// and is compared as text, so "2" sorts after "10".
		if (Version.TryParse (a, out va) && Version.TryParse (b, out vb)) {
			return va.CompareTo (vb);
		}
		return String.Compare (a, b, true);
	}

	void OnGUI(){
	}

	protected override void SpotShow ()	{
		base.SpotShow ();
		Ego.isShowAdSpot = true;
	}
	
	protected override void SpotClose ()	{
		base.SpotClose ();
		Ego.isShowAdSpot = false;
		// The flag keeps the check from running a second time if it already ran.
		if (!hasCheckUpdate) {
			CheckForUpdate();
		}
	}
	
	protected override void SpotFail ()	{
		base.SpotFail ();
		// A failed spot counts as closed, which clears isShowAdSpot and still runs any pending
		// check.
		SpotClose ();
	}

	private enum UpdateShowType{
		no_show = 0,
		confirm_ignore_cancle = 1,
		confirm_cancle = 2,
		confirm = 3
	}

	public static AdScript GetInstance(){
		if (instance == null) {
			instance = GameObject.FindObjectOfType<AdScript>();
			if (instance == null) {
				// Throws if there is no camera tagged as main.
				instance = Camera.main.gameObject.AddComponent<AdScript>();
			}
		}
		return instance;
	}

	public string[] VersionInfos{
		get{
			// The entry is split on "[#$#]". For example, "1.2[#$#]Fixes[#$#]3[#$#]link" gives
			// version 1.2 and type 3, which shows only a confirm button. It is split again on
			// every read, and the indexed properties below throw when this returns null.
			return HasVersionInfo ? GetServerConfig(VERSION_INFO).Split(new string[]{"[#$#]"},StringSplitOptions.None) : null;
		}
	}

	public bool HasVersionInfo{
		get{
			return ContainsServerConfig(VERSION_INFO);
		}
	}

	public string ServerVersion{
		get {
			return VersionInfos[0];
		}
	}

	public string DownLoadURL{
		get{
			return VersionInfos[3];
		}
	}

	public int UpdateType{
		get {
			return int.Parse(VersionInfos[2]);
		}
	}

	public string UpdateDesc{
		get {
			return VersionInfos[1];
		}
	}

	public string IgnoreVersion{
		get{
			// Null until a version is ignored, so before that no server version matches.
			return PlayerPrefs.HasKey("ignoreVersion") ? PlayerPrefs.GetString("ignoreVersion") : null;
		}
		set{
			PlayerPrefs.SetString("ignoreVersion",value);
		}
	}

}
