/*
 * Converts a FriendList.Request to and from MiniJSON dictionaries and strings, choosing short or
 * full key names with the isShorten flag. The string parser decodes and then delegates to the
 * dictionary parser, and EncodeJsonString wraps EncodeJsonObject. Four fields switch between short
 * and full keys. ProcessTimeMs and IsUserRegistered keep their full names in both modes.
 */
namespace Shared {
	public static class JsonDeserializer_Shared_FriendList_Request {
		/// <summary>
		/// サービス名を返却します
		/// </summary>
		/// <returns>サービス名</returns>
		public static string GetServiceName() {
			// Unlike the AccelEgg response converter, this one returns the ServiceName constant
			// declared on the request type.
			return FriendList.Request.ServiceName;
		}

		/// <summary>
		/// 省略名とプロパティ名辞書を取得します
		/// </summary>
		/// <param name="isPropertyToShorten">省略名 -> プロパティ名ならtrue プロパティ名 -> 省略名ならfalse</param>
		/// <returns>省略名とプロパティ名辞書</returns>
		public static System.Collections.Generic.Dictionary<string, string>
		GetConvertDictionary(bool isPropertyToShorten = true) {
			var dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// True maps full name to short key, e.g. "LoginId" -> "L"; false inverts it. The
			// letters are per type: here "R" and "L" mean RequestTimeMs and LoginId, while the
			// AccelEgg response uses them for ResponseTimeMs and RequestLatency.
			if (isPropertyToShorten) {
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
			} else {
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
			}
			return dictionary;
		}

		/// <summary>
		/// json文字列からdeserializedObject型のオブジェクトをデコードします
		/// </summary>
		/// <param name="jsonString">json文字列</param>
		/// <param name="deserializedObject">デコードしたオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>デコード成功ならtrue</returns>
		public static bool ParseJsonObject(string jsonString, out FriendList.Request deserializedObject, bool isShorten = true) {
			// Anything other than a JSON object fails the cast and gives null.
			var dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// Null and empty "{}" both return false with a default-constructed request in the out
			// parameter.
			if (dictionary == null || dictionary.Count == 0) {
				deserializedObject = new Shared.FriendList.Request();
				return false;
			}

			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// json変換された辞書型からFriendList.Request型のオブジェクトをデコードします
		/// </summary>
		/// <param name="d">FriendList.Request型の辞書</param>
		/// <param name="deserializedObject">デコードしたオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>デコード成功ならtrue</returns>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out FriendList.Request deserializedObject, bool isShorten = true) {
			// A fresh request is created on each call, and the short and long branches fill the
			// same six properties.
			deserializedObject	= new Shared.FriendList.Request();
			if (isShorten) {
				deserializedObject.RequestTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				// ProcessTimeMs is read under its full name even in short mode, matching the
				// encoder.
				deserializedObject.ProcessTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId	= (string)							BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId	= (string)							BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered	= (bool)							BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.RequestTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs	= (long)							BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId	= (string)							BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId	= (string)							BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered	= (bool)							BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// Always true once a dictionary is supplied. Absent keys do not cause failure here.
			return true;
		}

		/// <summary>
		/// オブジェクトをjson文字列にエンコードします
		/// </summary>
		/// <param name="deserializedObject">エンコード対象のオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>json文字列</returns>
		public static string EncodeJsonString(FriendList.Request deserializedObject, bool isShorten = true) {
			// Serializes the dictionary from EncodeJsonObject. A null request thus becomes an
			// empty JSON object.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// オブジェクトをjsonのためのDictionaryにエンコードします
		/// </summary>
		/// <param name="deserializedObject">エンコード対象のオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>jsonのためのDictionary</returns>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(FriendList.Request deserializedObject, bool isShorten = true) {
			var dictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null request gives an empty dictionary rather than an exception.
			if (deserializedObject == null) {
				return dictionary;
			}

			if (isShorten) {
				// Numbers are stored as invariant-culture strings, e.g. RequestTimeMs 1234 becomes
				// "R": "1234" in short mode.
				dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Null LoginId or SessionId is left out entirely, so the parser sees a missing
				// key.
				if (deserializedObject.LoginId != null) {
					dictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					dictionary.Add("S", deserializedObject.SessionId);
				}
				// The flag is written as the string "True" or "False" under its full name in both
				// modes.
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					dictionary.Add("SessionId", deserializedObject.SessionId);
				}
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}

			return dictionary;
		}
	}
}
