	
/// <summary>
/// Holds two static, reassignable URL strings, one per mobile platform.
/// </summary>
public class APPInfo
{
    public static string IOS_URL = "http://weibo.com/examplestudio";
    public static string ANDROID_URL = "http://weibo.com/examplestudio";
}
