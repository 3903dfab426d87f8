/*
 * Converts Inspect request objects to and from MiniJSON dictionaries and strings, with either
 * short or full keys. The string parser accepts only a non-empty JSON object and delegates to the
 * dictionary parser. The encoder builds the dictionary that EncodeJsonString serializes. The short
 * names here belong to this type alone: "R" and "L" mean RequestTimeMs and LoginId, whereas the
 * response tables use them for ResponseTimeMs and RequestLatency.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Inspect_Request
	{
		public static string GetServiceName()
		{
			// Unlike the response serializers, this one returns the request type's own ServiceName
			// value.
			return Shared.Inspect.Request.ServiceName;
		}

		/// <summary>
		/// データメンバ名と短縮名の変換テーブル生成.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Only four fields are shortened; ProcessTimeMs and IsUserRegistered keep their full
			// names in both modes, so they have no entry here.
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			} else {
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}

		/// <summary>
		/// JSON文字列から、クライアント値を復元する.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Inspect.Request deserializedObject, bool isShorten = true)
		{
			IDictionary deserializedJsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Non-object or empty JSON returns false with a default request; for example, "{}"
			// from encoding a null request ends here.
			if (deserializedJsonObject == null || deserializedJsonObject.Count == 0) {
				deserializedObject = new Shared.Inspect.Request();
				return false;
			}
			return ParseJsonObject(deserializedJsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// ディクショナリ（ハッシュテーブル、連想配列）に変換されたJSONオブジェクトから、クライアント値を復元する.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Inspect.Request deserializedObject, bool isShorten = true)
		{
			// Always returns true once a dictionary is supplied; no field is checked for presence
			// here.
			deserializedObject = new Shared.Inspect.Request();
			if (isShorten) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs is read under its full name even in shortened mode, matching
				// EncodeJsonObject.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// クライアント値からJSON文字列を生成する.
		/// </summary>
		public static string EncodeJsonString(Shared.Inspect.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// データクラスからJSON用ディクショナリ（ハッシュテーブル、連想配列）を生成する.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Inspect.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonDictionary = new Dictionary<string, object>();
			// A null request encodes to an empty dictionary, which serializes as "{}".
			if (deserializedObject == null) {
				return jsonDictionary;
			}
			if (isShorten) {
				// Numbers go out as invariant-culture strings and IsUserRegistered as "True" or
				// "False".
				jsonDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null LoginId or SessionId is omitted, not written as JSON null.
				if (deserializedObject.LoginId != null) jsonDictionary.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null) jsonDictionary.Add("S", deserializedObject.SessionId);
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				jsonDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) jsonDictionary.Add("LoginId", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null) jsonDictionary.Add("SessionId", deserializedObject.SessionId);
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}
}
