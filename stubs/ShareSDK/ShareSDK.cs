// Stand-in for the ShareSDK sharing service: prints each request; no share service can be reached here, so every share answers Fail.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d {
	public enum PlatformType { WeChat, WeChatMoments, WeChatFavorites, SinaWeibo }

	public enum ResponseState { Success, Fail, Cancel }

	public enum MenuArrowDirection { Down }

	public enum CustomType { DO_SOMETHING }

	public delegate void ShareResultEvent (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public static class ShareSDK {
		public static void setCallbackObjectName (string objectName) {
			Debug.Log ("[share] callbacks to " + objectName);
		}

		public static void open (string appKey) {
			Debug.Log ("[share] open " + appKey);
		}

		public static void setPlatformConfig (PlatformType type, Hashtable configInfo) {
			Debug.Log ("[share] config " + type + " " + MiniJSON.jsonEncode (configInfo));
		}

		public static void shareContent (PlatformType type, Hashtable content, ShareResultEvent resultHandler) {
			Share ("shareContent " + type, type, content, resultHandler);
		}

		public static void showShareView (PlatformType type, Hashtable content, ShareResultEvent resultHandler) {
			Share ("showShareView " + type, type, content, resultHandler);
		}

		public static void showShareMenu (PlatformType[] types, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler) {
			// Ignores the platform list and position and always reports WeChatMoments, unlike the
			// real SDK, which shows a menu of the given platforms.
			Share ("showShareMenu", PlatformType.WeChatMoments, content, resultHandler);
		}

		static void Share (string request, PlatformType type, Hashtable content, ShareResultEvent resultHandler) {
			Debug.Log ("[share] " + request + " " + MiniJSON.jsonEncode (content));
			Hashtable error = new Hashtable ();
			error ["error_code"] = -1;
			error ["error_msg"] = "no share service can be reached";
			resultHandler (ResponseState.Fail, type, null, error, true);
		}
	}
}
