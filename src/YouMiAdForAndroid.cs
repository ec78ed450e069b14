/*
 * Lazily created singleton that holds the current Unity Android activity and calls its Java
 * methods by name through JNI. GetInstance builds the instance and reads
 * UnityPlayer.currentActivity once. Every other method calls into mJo, so it needs an instance
 * obtained through GetInstance; the implicit public constructor leaves mJo null.
 */
using UnityEngine;

public class YouMiAdForAndroid
{
	static YouMiAdForAndroid instance;
	
	AndroidJavaClass mJc;
	AndroidJavaObject mJo;
	
	private void InitSDK()
	{
		mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mJo = mJc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	private void RegisterGoName(string goName)
	{
		mJo.Call("setGameObject", goName);
	}
	
	public void Open(string goName, string appId, string secret, bool testMode)
	{
		RegisterGoName(goName);
		// Calls the three-argument overload, which forwards to the Java initSDK; the private
		// parameterless InitSDK only fetches the activity.
		InitSDK(appId, secret, testMode);
	}
	
	public void InitSDK(string appId, string secret, bool testMode)
	{
		mJo.Call("initSDK", appId, secret, testMode);
	}
	
	public void ShowBanner()
	{
		mJo.Call("showBanner");
	}
	
	public void CloseBanner()
	{
		mJo.Call("closeBanner");
	}
	
	public void ShowSpot()
	{
		mJo.Call("showSpot");
	}
	
	public bool CloseSpot(int type)
	{
		// Call<bool> returns the Java method's boolean result; the other methods here make void
		// calls.
		return mJo.Call<bool>("closeSpot", type);
	}
	
	public void ShowTipsInUiThread(string str, int duration)
	{
		mJo.Call("showTipsInUiThread", str, duration);
	}
	
	public void ShowOffers()
	{
		mJo.Call("showOffers");
	}
	
	public void ShowOffersDialog()
	{
		mJo.Call("showOffersDialog");
	}
	
	public void QueryPoints()
	{
		mJo.Call("queryPoints");
	}
	
	public void SpendPoints(int point)
	{
		mJo.Call("spendPoints", point);
	}
	
	public void AwardPoints(int point)
	{
		mJo.Call("awardPoints", point);
	}
	
	public void RequestServerConfig(string key)
	{
		mJo.Call("requestServerConfig", key);
	}
	
	public void ShowAlertDialog(string goName, string title, string message, string positiveLabel, string neutralLabel, string negativeLabel, string positiveHandle, string neutralHandle, string negativeHandle)
	{
		mJo.Call("showAlertDialog", goName, title, message, positiveLabel, neutralLabel, negativeLabel, positiveHandle, neutralHandle, negativeHandle);
	}

	public static YouMiAdForAndroid GetInstance()
	{
		// Only the first call constructs the instance and attaches the activity; later calls reuse
		// that cached activity object.
		if(instance == null)
		{
			instance = new YouMiAdForAndroid();
			instance.InitSDK();
		}
		return instance;
	}
}
