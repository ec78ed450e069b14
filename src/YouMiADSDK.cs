/*
 * Static facade that forwards ad, points, config and dialog calls to the Android bridge singleton
 * when running on Android. The iPhone branches hold no code, so on other platforms every call does
 * nothing, except that CloseSpot returns true. The showAd flag gates only the display calls:
 * banner, spot and offers. Open, tips, points, server config and dialogs still go through when it
 * is false. SplitKeyValue splits callback payloads on KEY_VALUE_SPLIT.
 */
using UnityEngine;

public static class YouMiADSDK
{
	/// <summary>
	/// A literal separator: String.Split matches it as a whole string, so the brackets and
	/// asterisks have no special meaning.
	/// </summary>
	public static string KEY_VALUE_SPLIT = "[#*#]";
	
	/// <summary>
	/// Public and mutable; setting it false makes ShowBanner, CloseBanner, ShowSpot, ShowOffers and
	/// ShowOffersDialog return at once, and CloseSpot return false.
	/// </summary>
	public static bool showAd = true;

	public static void Open(string goName, string appId, string secret, bool testMode)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The first GetInstance call builds the bridge and fetches the current activity. Open
			// then registers the callback object name and starts the SDK.
			YouMiAdForAndroid.GetInstance().Open(goName, appId, secret, testMode);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void ShowBanner()
	{
		// Closing is also skipped while showAd is false, so a banner shown before the flag was
		// cleared stays up.
		if(!showAd)
			return;

		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().ShowBanner();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void CloseBanner()
	{
		if(!showAd)
			return;

		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().CloseBanner();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void ShowSpot()
	{
		if(!showAd)
			return;

		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().ShowSpot();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static bool CloseSpot(int type)
	{
		if(!showAd)
			return false;

		if (Application.platform == RuntimePlatform.Android)
		{
			return YouMiAdForAndroid.GetInstance().CloseSpot(type);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		// Results: false when ads are off, the native result on Android, and true on any other
		// platform.
		return true;
	}
	
	public static void ShowTipsInUiThread(string str, int duration)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().ShowTipsInUiThread(str, duration);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void ShowOffers()
	{
		if(!showAd)
			return;

		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().ShowOffers();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void ShowOffersDialog()
	{
		if(!showAd)
			return;

		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().ShowOffersDialog();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	/// <summary>
	/// Points calls ignore showAd and, like the other void calls here, return nothing to the
	/// caller.
	/// </summary>
	public static void QueryPoints()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().QueryPoints();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void SpendPoints(int point)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().SpendPoints(point);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void AwardPoints(int point)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().AwardPoints(point);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void RequestServerConfig(string key)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YouMiAdForAndroid.GetInstance().RequestServerConfig(key);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static void ShowAlertDialog(string goName, string title, string message, string positiveLabel, string neutralLabel, string negativeLabel, string positiveHandle, string neutralHandle, string negativeHandle)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Passes all nine strings unchanged and in this order to the Java showAlertDialog.
			YouMiAdForAndroid.GetInstance().ShowAlertDialog(goName, title, message, positiveLabel, neutralLabel, negativeLabel, positiveHandle, neutralHandle, negativeHandle);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public static string[] SplitKeyValue(string str)
	{
		// StringSplitOptions.None keeps empty parts: "a[#*#]" gives {"a", ""}, and a string
		// without the separator gives one element.
		return str.Split(new string[] { KEY_VALUE_SPLIT }, System.StringSplitOptions.None);
	}
}
