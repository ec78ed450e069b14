/*
 * Base MonoBehaviour for the ad SDK. InitSDK passes this GameObject's name to YouMiADSDK.Open. The
 * private result methods map string codes to empty virtual hooks that subclasses override, and
 * ignore unknown codes. Server config pairs are split with YouMiADSDK.SplitKeyValue, cached in
 * serverConfigs and read back through GetServerConfig.
 */
using UnityEngine;
using System.Collections.Generic;


public class YouMiAD : MonoBehaviour 
{	
	
	
	private int _currentPoint;
	private Dictionary<string, string> serverConfigs = new Dictionary<string, string>();
	
	
	private void BannerResult(string result)
	{
		// Matching is exact and case-sensitive, so any other string does nothing.
		switch (result) {
		case "switch":
			BannerSwitch();
			break;
		case "recieve":
			BannerReceive();
			break;
		case "fail":
			BannerFail();
			break;
		case "close":
			BannerClose();
			break;
		default:
			break;
		}
	}

	
	private void SpotResult(string result)
	{
		switch (result) {
		case "success":
			SpotShow();
			break;
		case "fail":
			SpotFail();
			break;
		case "close":
			SpotClose();
			break;
		default:
			break;
		}
	}
	
	private void ServerConfigOk(string result)
	{
		// Expects "key[#*#]value", so "size[#*#]3" gives key "size" and value "3". Text without
		// the separator yields one element, and pair[1] throws.
		string[] pair = YouMiADSDK.SplitKeyValue(result);
		string key = pair[0];
		string value = pair[1];
		// Adds or overwrites, so the latest value for a key wins.
		if (!serverConfigs.ContainsKey(key))
		{
			serverConfigs.Add(key, value);
		}
		else
		{
			serverConfigs[key] = value;
		}
		ServerConfigDoSuccess(key);
	}
	
	private void ServerConfigFail(string key)
	{
		ServerConfigDoFail(key);
	}
	
	private void UpdatePoints(string value)
	{
		// int.Parse throws on non-numeric text, and then PointsUpdate is not called.
		_currentPoint = int.Parse(value);
		PointsUpdate();
	}
	
	public string GetServerConfig(string key)
	{
		// An unknown key and a cached empty value both return an empty string;
		// ContainsServerConfig tells them apart.
		return ContainsServerConfig(key) ? serverConfigs[key] : string.Empty;
	}

	public bool ContainsServerConfig(string key)
	{
		return serverConfigs.ContainsKey(key);
	}
	
	protected void RequestServerConfig(string key)
	{
		print("访问在线参数："+key);
		YouMiADSDK.RequestServerConfig(key);
	}
	
	public void ShowBanner()
	{
		YouMiADSDK.ShowBanner();
		print("显示广告条");
	}
	
	public void CloseBanner()
	{
		YouMiADSDK.CloseBanner();
		print("关闭广告条");
	}
	
	public void ShowSpot()
	{
		YouMiADSDK.ShowSpot();
		print("显示弹窗广告");
	}
	
	public void ShowOfferDialog()
	{
		YouMiADSDK.ShowOffersDialog();
		print("显示积分广告");
	}
	
	public bool CloseSpot(int type)
	{
		print("关闭弹窗广告");
		return YouMiADSDK.CloseSpot(type);
	}

	protected void InitSDK(string appkey, string appSecret, bool testMode)
	{
		print("初始化广告sdk："+appkey+"||"+testMode);
		YouMiADSDK.Open(gameObject.name, appkey, appSecret, testMode);
	}
	
	protected virtual void BannerSwitch()
	{

	}
	
	protected virtual void BannerReceive()
	{

	}
	
	protected virtual void BannerFail()
	{

	}
	
	protected virtual void BannerClose()
	{

	}
	
	protected virtual void SpotShow()
	{

	}
	
	protected virtual void SpotFail()
	{

	}
	
	protected virtual void SpotClose()
	{

	}
	
	protected virtual void PointsUpdate()
	{

	}
	
	protected virtual void ServerConfigDoSuccess(string key)
	{

	}
	
	protected virtual void ServerConfigDoFail(string key)
	{

	}
	
	public int CurrentPoint { get { return _currentPoint; } }
	
}
