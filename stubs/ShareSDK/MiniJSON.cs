// Replacement for the MiniJSON encoder that comes with ShareSDK, through System.Text.Json.
using System.Collections;
using System.Text.Json;

namespace cn.sharesdk.unity3d {
	public class MiniJSON {
		public static string jsonEncode (object json) {
			return JsonSerializer.Serialize (json, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
	}

	public static class MiniJsonExtensions {
		public static string toJson (this Hashtable obj) {
			return MiniJSON.jsonEncode (obj);
		}
	}
}
