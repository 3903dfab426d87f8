/*
 * Converts Admin.ServerStatus.Response objects to and from MiniJSON data, with letter keys or full
 * names chosen by a flag. It has the same shape as the ErrorLog response converter, plus a
 * ServerStatus list that it hands to the ServerStatusData converter. JSON text goes through the
 * string parser into the IDictionary parser, and EncodeJsonString serializes what EncodeJsonObject
 * builds. The flag is passed to both nested converters, so list items share the parent's key
 * style. GetConvertDictionary lists the ten lettered properties; ErrorCode, ServerStatus and
 * IsUserRegistered always use their full names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Admin_ServerStatus_Response
	{
		/// <summary>
		/// Returns an empty string, the same as the ErrorLog response converter.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new table on each call; with false it gives the reverse lookup from letters to
		/// full names. The pairs are the same as the ErrorLog response table, so both responses
		/// share one short-key layout.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			if (isPropertyToShorten)
			{
				// Each key may appear only once per branch because Add throws on a duplicate.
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
			}
			else
			{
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

		public static bool ParseJsonObject(string jsonString, out Admin.ServerStatus.Response deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the parsed value is not a dictionary, and that case is
			// rejected below.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// Both null and an empty object return false, but the out parameter still receives a
			// new Response rather than null.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Admin.ServerStatus.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true and leaves missing or badly typed values to BaseJsonDeserializer, so
		/// a partial object is not reported as failure.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Admin.ServerStatus.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Admin.ServerStatus.Response();

			if (isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Admin.ServerStatus.ErrorCode>(d, "ErrorCode");
				// ServerStatus uses the same key in both modes, but the flag is still passed so
				// each ServerStatusData item is read with the matching key style.
				deserializedObject.ServerStatus = BaseJsonDeserializer.ParseArray<DataClass.ServerStatusData>(d, "ServerStatus", isShorten, JsonDeserializer_Shared_DataClass_ServerStatusData.ParseJsonObject);
				// From here on, the short branch reads the letters from GetConvertDictionary. JSON
				// written in full-name mode would not match these keys.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission entries are parsed by the UserMissionInfo converter with the same flag
				// as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Reads the same fields in the same order as the short branch, using full property
				// names.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Admin.ServerStatus.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServerStatus = BaseJsonDeserializer.ParseArray<DataClass.ServerStatusData>(d, "ServerStatus", isShorten, JsonDeserializer_Shared_DataClass_ServerStatusData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Admin.ServerStatus.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Admin.ServerStatus.Response deserializedObject, bool isShorten = true)
		{
			// A null response returns an empty dictionary, so EncodeJsonString writes "{}".
			Dictionary<string, object> serializedDictionary = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return serializedDictionary;
			}

			if (isShorten)
			{
				// Enum values are written as their names through ToString.
				serializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The list entry is always added, even when ServerStatus is null; the value in
				// that case comes from BaseJsonDeserializer.EncodeArray.
				serializedDictionary.Add("ServerStatus", BaseJsonDeserializer.EncodeArray<DataClass.ServerStatusData>(deserializedObject.ServerStatus, isShorten, JsonDeserializer_Shared_DataClass_ServerStatusData.EncodeJsonObject));
				// A null ServicePath leaves the P key out, so a reader sees it as missing rather
				// than null.
				if (deserializedObject.ServicePath != null)
					serializedDictionary.Add("P", deserializedObject.ServicePath);
				// Timing values become invariant-culture strings; for example, ProcessTimeMs 42 is
				// written as "T":"42".
				serializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// A bool becomes "True" or "False", not a JSON boolean.
				serializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				// MessageKey and MessageArg are skipped when null, so K and A may be absent.
				if (deserializedObject.MessageKey != null)
					serializedDictionary.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					serializedDictionary.Add("A", deserializedObject.MessageArg);
				serializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				serializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Mirrors the short branch with full property names as keys, writing ErrorCode and
				// ServerStatus first.
				serializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				serializedDictionary.Add("ServerStatus", BaseJsonDeserializer.EncodeArray<DataClass.ServerStatusData>(deserializedObject.ServerStatus, isShorten, JsonDeserializer_Shared_DataClass_ServerStatusData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
					serializedDictionary.Add("ServicePath", deserializedObject.ServicePath);
				serializedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					serializedDictionary.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					serializedDictionary.Add("MessageArg", deserializedObject.MessageArg);
				serializedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				serializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return serializedDictionary;
		}
	}
}
