/*
 * Sets up a social sharing SDK and sends share content. Awake opens the SDK and points its
 * callbacks at this GameObject. Start copies a bundled share image to persistent storage and
 * registers the WeChat and Weibo platform settings. StartShare and ResultShare each build a
 * content table of text, link and image and pass it to ShareMessage. ShareResultHandler receives
 * the outcome. currentStr records progress and results as text.
 */
using System;
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using System.IO;

public class ShareScript : MonoBehaviour {
	string gameName;
	string shareWXImagePath;
	string shareUrl = string.Empty;
	/// <summary>
	/// Status text written at each stage of setup and sharing.
	/// </summary>
	string currentStr = string.Empty;

	void Awake(){
		// The SDK delivers results to a GameObject by name, so this must run before any share
		// call.
		ShareSDK.setCallbackObjectName(gameObject.name);
		ShareSDK.open("YOUR_SHARESDK_APP_KEY");
		shareUrl = APPInfo.ANDROID_URL;
	}

	void Start () {
		InitShareImage();
		gameName = Ego.Localize(LanguageInfo.GAME_NAME);
		try{
		    //微信
			Hashtable wxHash = new Hashtable();
		    wxHash.Add("app_id", "YOUR_WECHAT_APP_ID");
			// The three WeChat targets share one settings table.
			ShareSDK.setPlatformConfig(PlatformType.WeChat, wxHash);
			ShareSDK.setPlatformConfig(PlatformType.WeChatMoments, wxHash);
			ShareSDK.setPlatformConfig(PlatformType.WeChatFavorites,wxHash);
			Hashtable SinaHash = new Hashtable();
			SinaHash.Add("app_key", "YOUR_WEIBO_APP_KEY");
			SinaHash.Add("app_secret", "YOUR_WEIBO_APP_SECRET");
			SinaHash.Add("redirect_uri", shareUrl);
			ShareSDK.setPlatformConfig (PlatformType.SinaWeibo, SinaHash);
		} catch(Exception excp){
			currentStr  =  "拷贝出错:" + excp.Message;
			// A failing platform setup shows a tip instead of stopping Start.
			Ego.ShowTipsInUiThread("error100：" + excp.Message);
		}
	}

	void InitShareImage(){
		currentStr = "拷贝开始";
		shareWXImagePath = Application.persistentDataPath + "/share_wx.png";
		// The image is written only once. Later runs reuse the file already in persistent storage.
		if(!File.Exists(shareWXImagePath)){
			Texture2D icon = Resources.Load("share_wx") as Texture2D;
			File.WriteAllBytes(shareWXImagePath,icon.EncodeToPNG());
		}
		currentStr = "拷贝结束：" + shareWXImagePath + "|||";
	}

	void StartShare(){
		Hashtable content = new Hashtable();
		// The image is attached only if the copy exists, so text-only sharing still works.
		if(File.Exists(shareWXImagePath)){
			content[ "image" ] = shareWXImagePath;
		}
		// The reached level is capped at the total so finishing the last level still yields a
		// valid title. For example, ReachLevel 31 with TotalLevel 30 uses 30.
		string contentStr = Ego.Localize(LanguageInfo.SHARE_INFO,gameName,LevelData.GetLevelTitle(Mathf.Min(Ego.ReachLevel,Ego.TotalLevel)),LevelData.TotalStar) + shareUrl;

		content["title"] =  contentStr;
		content["content"] =  contentStr;
		content["description"] =  contentStr;
		content["url"] =  shareUrl;
		content["type"] = "2";

		currentStr = "start share" + MiniJsonExtensions.toJson(content);
		
		ShareMessage(content, PlatformType.WeChatMoments, 2);
	}

	void ResultShare(){
		string contentStr = Ego.Localize(LanguageInfo.SHARE_RESULT,GUIControl.Score.SpendTime,gameName,LevelData.GetLevelTitle(Ego.CurrentLevel),GUIControl.Score.Star) + shareUrl;
		Hashtable content = new Hashtable();
		// The screenshot is requested under that name, and its path under persistent storage is
		// attached as the image.
		Application.CaptureScreenshot("screen.png");
		content[ "image" ] = Application.persistentDataPath + "/screen.png";
		content["title"] =  contentStr;
		content["content"] =  contentStr;
		content["description"] =  contentStr;
		content["url"] =  shareUrl;
		content["type"] = "2";

		currentStr = "start share" + MiniJsonExtensions.toJson(content);
		
		ShareMessage(content, PlatformType.WeChatMoments, 2);
	}

	void ShareMessage(Hashtable content,PlatformType type,int shareType){
		ShareResultEvent shareHandle = new ShareResultEvent(ShareResultHandler);
		// 0 shares straight to the given platform and 1 opens that platform's edit view. Any other
		// value, including the 2 both callers pass, shows the platform menu at (100,100) with no
		// platform list.
		if(shareType == 0){
			ShareSDK.shareContent(type, content, shareHandle);
		}else if(shareType == 1){
			ShareSDK.showShareView(type, content, shareHandle);
		}else{
			ShareSDK.showShareMenu(null, content, 100, 100, MenuArrowDirection.Down, shareHandle);
		}
		
		print("开始分享：" + MiniJsonExtensions.toJson(content));
	}
	
	void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
	{
		// Success appends the returned share info as JSON to the status text. Failure shows the
		// error JSON to the player. Cancel only records it.
		if (state == ResponseState.Success)
		{
			currentStr = "success!!!";

			currentStr += MiniJSON.jsonEncode(shareInfo);
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
			currentStr = MiniJSON.jsonEncode(error);
            Ego.ShowTipsInUiThread("share fail:" + currentStr, (int)CustomType.DO_SOMETHING);
		}
		else if (state == ResponseState.Cancel)
		{
			currentStr = "cancle!!!";
			print ("cancel !");
		}

	}

	void OnGUI(){
	}

	// Update is called once per frame
	void Update () {
	}
}
