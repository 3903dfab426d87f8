/*
 * Converts HelpDetail response objects to and from MiniJSON dictionaries and strings, using either
 * compact one-letter keys or full property names. The string parser deserializes the text, rejects
 * anything that is not a non-empty JSON object, and hands the dictionary to the dictionary parser.
 * The encoder builds a dictionary that EncodeJsonString then serializes. The key-name table, the
 * two parse branches and the two encode branches all spell the same short names, so they must be
 * changed together. Nested Contents and UpdatedMissionInfos items go through their own per-type
 * serializers with the same naming mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_HelpDetail_Response
	{
		public static string GetServiceName()
		{
			return "";
		}

		/// <summary>
		/// データメンバ名と短縮名の変換テーブル生成.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// The table holds only ten base response fields; ErrorCode, HelpIndex, Contents and
			// IsUserRegistered keep their full names in both modes, so they have no entry. With
			// true it maps "ServicePath" to "P"; with false it maps "P" back to "ServicePath".
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				convertDictionary.Add("ServicePath", "P");
				convertDictionary.Add("RequestLatency", "L");
				convertDictionary.Add("ProcessDelayMs", "D");
				convertDictionary.Add("ProcessTimeMs", "T");
				convertDictionary.Add("ResponseTimeMs", "R");
				convertDictionary.Add("NeedUpdateAsset", "U");
				convertDictionary.Add("BaseErrorCode", "B");
				convertDictionary.Add("MessageKey", "K");
				convertDictionary.Add("MessageArg", "A");
				convertDictionary.Add("UpdatedMissionInfos", "M");
			} else {
				// This inverse half must stay in step with the forward half and with the literal
				// keys in ParseJsonObject and EncodeJsonObject; renaming one short key means
				// editing all four places.
				convertDictionary.Add("P", "ServicePath");
				convertDictionary.Add("L", "RequestLatency");
				convertDictionary.Add("D", "ProcessDelayMs");
				convertDictionary.Add("T", "ProcessTimeMs");
				convertDictionary.Add("R", "ResponseTimeMs");
				convertDictionary.Add("U", "NeedUpdateAsset");
				convertDictionary.Add("B", "BaseErrorCode");
				convertDictionary.Add("K", "MessageKey");
				convertDictionary.Add("A", "MessageArg");
				convertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}

		/// <summary>
		/// JSON文字列から、クライアント値を復元する.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.HelpDetail.Response deserializedObject, bool isShorten = true)
		{
			// The "as" cast yields null when the top-level JSON value is not an object, for
			// example an array or a number, so such input takes the failure branch below.
			IDictionary deserializedJsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object also counts as failure. For example, "{}", which EncodeJsonString
			// produces for a null response, returns false here. The out parameter still gets a
			// fresh default instance, so callers never receive null.
			if (deserializedJsonObject == null || deserializedJsonObject.Count == 0) {
				deserializedObject = new Shared.HelpDetail.Response();
				return false;
			}
			return ParseJsonObject(deserializedJsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// ディクショナリ（ハッシュテーブル、連想配列）に変換されたJSONオブジェクトから、クライアント値を復元する.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.HelpDetail.Response deserializedObject, bool isShorten = true)
		{
			// This overload does no checks of its own and always returns true, even for a
			// dictionary that holds none of the expected keys; only the string overload reports
			// empty or non-object input.
			deserializedObject = new Shared.HelpDetail.Response();
			if (isShorten) {
				// ErrorCode, HelpIndex, Contents and IsUserRegistered use the same key in both
				// branches; only the ten base fields switch between short and full keys.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<HelpDetail.ErrorCode>(d, "ErrorCode");
				deserializedObject.HelpIndex = BaseJsonDeserializer.ParseValue<int>(d, "HelpIndex");
				// isShorten is passed on, so each HelpContent element is read with the same key
				// style as its parent object.
				deserializedObject.Contents = BaseJsonDeserializer.ParseArray<Shared.DataClass.HelpContent>(d, "Contents", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.HelpContent>(Shared.JsonDeserializer_Shared_DataClass_HelpContent.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<HelpDetail.ErrorCode>(d, "ErrorCode");
				deserializedObject.HelpIndex = BaseJsonDeserializer.ParseValue<int>(d, "HelpIndex");
				deserializedObject.Contents = BaseJsonDeserializer.ParseArray<Shared.DataClass.HelpContent>(d, "Contents", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.HelpContent>(Shared.JsonDeserializer_Shared_DataClass_HelpContent.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// クライアント値からJSON文字列を生成する.
		/// </summary>
		public static string EncodeJsonString(Shared.HelpDetail.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// データクラスからJSON用ディクショナリ（ハッシュテーブル、連想配列）を生成する.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.HelpDetail.Response deserializedObject, bool isShorten = true)
		{
			// A null response yields an empty dictionary rather than an exception, which
			// serializes to "{}".
			Dictionary<string, object> jsonDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return jsonDictionary;
			}
			if (isShorten) {
				// Every scalar is stored as a string: enums by member name, numbers through the
				// invariant culture so 1500 becomes "1500" on any locale, and bools as "True" or
				// "False".
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDictionary.Add("HelpIndex", deserializedObject.HelpIndex.ToString(CultureInfo.InvariantCulture));
				// The nested array is encoded with the same isShorten flag, so its elements match
				// the parent's key style.
				jsonDictionary.Add("Contents", BaseJsonDeserializer.EncodeArray<Shared.DataClass.HelpContent>(deserializedObject.Contents, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.HelpContent>(Shared.JsonDeserializer_Shared_DataClass_HelpContent.EncodeJsonObject)));
				// Null strings are left out entirely rather than written as JSON null; empty but
				// non-null strings are still written.
				if (deserializedObject.ServicePath != null) jsonDictionary.Add("P", deserializedObject.ServicePath);
				jsonDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) jsonDictionary.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null) jsonDictionary.Add("A", deserializedObject.MessageArg);
				jsonDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				// This branch mirrors the shortened one with full names. Dictionary.Add throws on
				// a duplicate key, so each key may appear only once per branch.
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDictionary.Add("HelpIndex", deserializedObject.HelpIndex.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("Contents", BaseJsonDeserializer.EncodeArray<Shared.DataClass.HelpContent>(deserializedObject.Contents, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.HelpContent>(Shared.JsonDeserializer_Shared_DataClass_HelpContent.EncodeJsonObject)));
				if (deserializedObject.ServicePath != null) jsonDictionary.Add("ServicePath", deserializedObject.ServicePath);
				jsonDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) jsonDictionary.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null) jsonDictionary.Add("MessageArg", deserializedObject.MessageArg);
				jsonDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}
}
