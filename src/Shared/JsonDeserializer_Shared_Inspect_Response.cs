/*
 * Converts Inspect response objects to and from MiniJSON dictionaries and strings, using either
 * one-letter keys or full property names. Text is deserialized, rejected unless it is a non-empty
 * JSON object, and then mapped field by field by the dictionary parser. Encoding runs the other
 * way: EncodeJsonObject builds the dictionary and EncodeJsonString serializes it. The ten base
 * fields use the same short names as the HelpDetail response. The name table and both branches of
 * each method repeat those names, so the four must change together. Mission info items are
 * delegated to their own serializer with the same naming mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Inspect_Response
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
			// ErrorCode, InspectState and IsUserRegistered are not shortened in either mode, so
			// they are absent from both directions of the table.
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
		public static bool ParseJsonObject(string jsonString, out Shared.Inspect.Response deserializedObject, bool isShorten = true)
		{
			// The cast gives null for a top-level array or scalar, which takes the failure path.
			IDictionary deserializedJsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object is also a failure; the out value is still a fresh default response,
			// never null.
			if (deserializedJsonObject == null || deserializedJsonObject.Count == 0) {
				deserializedObject = new Shared.Inspect.Response();
				return false;
			}
			return ParseJsonObject(deserializedJsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// ディクショナリ（ハッシュテーブル、連想配列）に変換されたJSONオブジェクトから、クライアント値を復元する.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Inspect.Response deserializedObject, bool isShorten = true)
		{
			// Always returns true; only the string overload can report failure.
			deserializedObject = new Shared.Inspect.Response();
			if (isShorten) {
				// ErrorCode is this service's own Inspect.ErrorCode, separate from the shared
				// BaseErrorCode read from "B" or "BaseErrorCode" below.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Inspect.ErrorCode>(d, "ErrorCode");
				// InspectState is read as a plain int in both modes.
				deserializedObject.InspectState = BaseJsonDeserializer.ParseValue<int>(d, "InspectState");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// isShorten is passed down, so each UserMissionInfo element uses the parent's key
				// style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Inspect.ErrorCode>(d, "ErrorCode");
				deserializedObject.InspectState = BaseJsonDeserializer.ParseValue<int>(d, "InspectState");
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
		public static string EncodeJsonString(Shared.Inspect.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// データクラスからJSON用ディクショナリ（ハッシュテーブル、連想配列）を生成する.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Inspect.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonDictionary = new Dictionary<string, object>();
			// A null response encodes to an empty dictionary, serialized as "{}", which the string
			// parser then rejects with false.
			if (deserializedObject == null) {
				return jsonDictionary;
			}
			if (isShorten) {
				// Enums are written by member name, numbers as invariant-culture strings
				// (InspectState 2 becomes "2"), and bools as "True" or "False".
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDictionary.Add("InspectState", deserializedObject.InspectState.ToString(CultureInfo.InvariantCulture));
				// Null strings are skipped rather than written as JSON null.
				if (deserializedObject.ServicePath != null) jsonDictionary.Add("P", deserializedObject.ServicePath);
				jsonDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) jsonDictionary.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null) jsonDictionary.Add("A", deserializedObject.MessageArg);
				// The mission list is encoded element by element with the same key style.
				jsonDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				// This branch mirrors the shortened one key for key; Dictionary.Add throws on a
				// duplicate, so each key may appear only once.
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDictionary.Add("InspectState", deserializedObject.InspectState.ToString(CultureInfo.InvariantCulture));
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
