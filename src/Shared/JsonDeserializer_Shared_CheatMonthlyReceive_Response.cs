/*
 * Converts a CheatMonthlyReceive.Response, including its nested UserMonthlyInfo object and its
 * UserMissionInfo list, to and from MiniJSON dictionaries and JSON text. Nested values are parsed
 * and encoded by the DataClass mapper classes. isShorten is passed through to them, so the whole
 * tree uses one key spelling. Ten base response fields have one-letter keys listed in
 * GetConvertDictionary, while ErrorCode, UserMonthlyInfo and IsUserRegistered keep their full
 * names in both modes. The string overloads deserialize or serialize text and delegate to the
 * dictionary overloads.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Json = MiniJSON.Json;
	
	public static class JsonDeserializer_Shared_CheatMonthlyReceive_Response
	{
		/// <summary>
		/// Returns String.Empty because the response type supplies no service name here, unlike the
		/// request mapper.
		/// </summary>
		public static string GetServiceName()
		{
			return String.Empty;
		}

		/// <summary>
		/// Returns a new dictionary per call: full names to short keys when true, the reverse when
		/// false. The letters belong to this table alone. Here "R" is ResponseTimeMs and "L" is
		/// RequestLatency, while the request tables use those letters for RequestTimeMs and
		/// LoginId. One message type's table therefore cannot be applied to the other.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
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

		/// <summary>
		/// Returns false with a new default Response when the text does not parse to a dictionary
		/// or parses to an empty one. The out value is never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out CheatMonthlyReceive.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
					deserializedObject = new CheatMonthlyReceive.Response();
					return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after assigning every field. The same isShorten value is handed to
		/// the nested parsers, so a shortened response must also carry shortened keys inside
		/// UserMonthlyInfo and inside each UserMissionInfo.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out CheatMonthlyReceive.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new CheatMonthlyReceive.Response();

			if (isShorten)
			{
					// ErrorCode and UserMonthlyInfo are read under their full names even in
					// shortened mode, since GetConvertDictionary has no entries for them.
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatMonthlyReceive.ErrorCode>(d, "ErrorCode");
					deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
					deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
					deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
					deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
					deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
					deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
					deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
					deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
					deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
					// The mission list is read through ParseArray, with the UserMissionInfo parser
					// passed as a delegate for its elements.
					deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatMonthlyReceive.ErrorCode>(d, "ErrorCode");
					deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
					deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
					deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
					deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
					deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
					deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
					deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
					deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
					deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
					deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;

		}

		public static string EncodeJsonString(CheatMonthlyReceive.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response yields an empty dictionary. Otherwise the output mirrors the parse
		/// branches key for key, so both ends must use the same isShorten value.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(CheatMonthlyReceive.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string,object>();

			if (deserializedObject == null)
			{
				return jsonObject;
			}

			if (isShorten)
			{
					// Enums are written by name through ToString(), not by numeric value, so
					// renaming an enum member changes the text on the wire.
					jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
					// A null UserMonthlyInfo leaves the key out. When present, it is encoded as a
					// nested dictionary with the same key style.
					if (deserializedObject.UserMonthlyInfo != null)
					{
						jsonObject.Add("UserMonthlyInfo", JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
					}
					if (deserializedObject.ServicePath != null)
					{
						jsonObject.Add("P", deserializedObject.ServicePath);
					}
					// Numeric and boolean fields go out as invariant-culture strings; for example,
					// RequestLatency 42 becomes "42" and NeedUpdateAsset becomes "True" or
					// "False".
					jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());
					// Null message strings are omitted instead of being written as JSON null.
					if (deserializedObject.MessageKey != null)
					{
						jsonObject.Add("K", deserializedObject.MessageKey);
					}
					if (deserializedObject.MessageArg != null)
					{
						jsonObject.Add("A", deserializedObject.MessageArg);
					}
					// The "M" key is always added. Its value is whatever EncodeArray builds from
					// the list using the UserMissionInfo encoder.
					jsonObject.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
					jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
					if (deserializedObject.UserMonthlyInfo != null)
					{
						jsonObject.Add("UserMonthlyInfo", JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
					}
					if (deserializedObject.ServicePath != null)
					{
						jsonObject.Add("ServicePath", deserializedObject.ServicePath);
					}
					jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
					if (deserializedObject.MessageKey != null)
					{
						jsonObject.Add("MessageKey", deserializedObject.MessageKey);
					}
					if (deserializedObject.MessageArg != null)
					{
						jsonObject.Add("MessageArg", deserializedObject.MessageArg);
					}
					jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return jsonObject;
		}
	}
}
