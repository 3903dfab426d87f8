/*
 * Converts Admin.ErrorLog.Response objects to and from MiniJSON dictionaries and JSON text, using
 * either short letter keys or full property names depending on a bool flag. The string parser
 * turns text into an IDictionary and passes it to the dictionary parser, which reads each property
 * through BaseJsonDeserializer. EncodeJsonString works the other way by serializing the dictionary
 * built by EncodeJsonObject. Nested UpdatedMissionInfos entries go to the UserMissionInfo
 * converter with the same flag, so one call keeps a single key style throughout.
 * GetConvertDictionary supplies the rename table, and its letter pairs match the ones used by the
 * parse and encode branches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Admin_ErrorLog_Response
	{
		/// <summary>
		/// Returns an empty string, while the ServerStatus request converter returns its request
		/// type's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new table on every call. With true it maps full names to letters, and with
		/// false it maps letters back to full names; the ten pairs match the keys used in
		/// ParseJsonObject and EncodeJsonObject. ErrorCode, Data and IsUserRegistered are absent
		/// because both modes write them under their full names.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			if (isPropertyToShorten)
			{
				// Add throws on a repeated key, so a new pair needs a letter not already used in
				// this branch.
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

		public static bool ParseJsonObject(string jsonString, out Admin.ErrorLog.Response deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the parsed value is not a dictionary, such as a top-level
			// array or a bare number.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// Failure still hands back a fresh Response through the out parameter, so callers get
			// a non-null object and must check the false return. An empty object "{}" is also
			// treated as failure.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Admin.ErrorLog.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. It does not check which keys are present and leaves missing or
		/// mistyped values to BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Admin.ErrorLog.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Admin.ErrorLog.Response();

			// The data must have been written in the same mode it is read in. For example, a
			// short-mode read of full-name JSON finds none of the lettered fields, although
			// ErrorCode, Data and IsUserRegistered are still read.
			if (isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Admin.ErrorLog.ErrorCode>(d, "ErrorCode");
				deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The flag is passed on so that each mission entry is read with the same key style
				// as its parent.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Admin.ErrorLog.ErrorCode>(d, "ErrorCode");
				deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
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

		public static string EncodeJsonString(Admin.ErrorLog.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Admin.ErrorLog.Response deserializedObject, bool isShorten = true)
		{
			// A null response yields an empty dictionary. MiniJSON serializes that as "{}", and
			// the string parser then rejects that text with false.
			Dictionary<string, object> serializedDictionary = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return serializedDictionary;
			}

			if (isShorten)
			{
				// Enums are written by name, and longs and bools as invariant-culture strings, so
				// RequestLatency 250 becomes "L":"250" and true becomes "True" rather than a JSON
				// number or boolean.
				serializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Null strings are left out entirely, so their keys are absent from the output
				// instead of holding null.
				if (deserializedObject.Data != null)
					serializedDictionary.Add("Data", deserializedObject.Data);
				if (deserializedObject.ServicePath != null)
					serializedDictionary.Add("P", deserializedObject.ServicePath);
				serializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					serializedDictionary.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					serializedDictionary.Add("A", deserializedObject.MessageArg);
				// This entry is added whatever UpdatedMissionInfos holds; what appears for a null
				// list depends on BaseJsonDeserializer.EncodeArray.
				serializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				serializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Writes the same fields in the same order as the short branch, with full property
				// names as keys.
				serializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.Data != null)
					serializedDictionary.Add("Data", deserializedObject.Data);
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
