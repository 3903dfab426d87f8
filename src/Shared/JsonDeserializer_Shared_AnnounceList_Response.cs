/*
 * Translates an announce-list response between its object form and a MiniJSON dictionary or JSON
 * text, nesting the announce titles and updated mission infos inside it. Each nested list is
 * parsed and encoded element by element through the ParseJsonObject and EncodeJsonObject methods
 * of the matching DataClass deserializers. The same isShorten value is passed down to them, so
 * nested objects use the same key spelling as their parent. With isShorten true, ten header fields
 * use the one-letter keys P, L, D, T, R, U, B, K, A and M, while ErrorCode, Title, TotalPageCount
 * and IsUserRegistered keep their full names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using BJSD = Shared.BaseJsonDeserializer;

namespace Shared
{
	// ----------------------------------------------------------
	// Response
	// ----------------------------------------------------------
	public static class JsonDeserializer_Shared_AnnounceList_Response
	{
		public static string GetServiceName()
		{
			return "";
		}

		/// <summary>
		/// These short keys reuse letters that mean something else in the request classes. Here L
		/// is RequestLatency and R is ResponseTimeMs, whereas in the requests they are LoginId and
		/// RequestTimeMs. A response dictionary therefore cannot be translated with a request's
		/// table.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var convertDictionary = new Dictionary<string, string>();	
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

		public static bool ParseJsonObject(string jsonString, out Shared.AnnounceList.Response deserializedObject, bool isShorten = true)
		{
			// Fails the as-cast and becomes null when the top-level JSON is not an object or
			// cannot be parsed.
			var decodedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object is rejected, so "{}" (what encoding a null response yields) parses
			// to a default Response with false returned.
			if(decodedDictionary == null || decodedDictionary.Count == 0)
			{
				deserializedObject = new Shared.AnnounceList.Response();
				return false;
			}
			return ParseJsonObject(decodedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true unconditionally. How absent keys, unknown enum names or non-array values
		/// come out is decided by BaseJsonDeserializer's ParseValue, ParseEnum and ParseArray.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AnnounceList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AnnounceList.Response();
			if (isShorten)
			{
				// Both enums are read by ParseEnum, while EncodeJsonObject writes them with
				// ToString, which gives the member name.
				deserializedObject.ErrorCode = BJSD.ParseEnum<Shared.AnnounceList.ErrorCode>(d, "ErrorCode");
				// Each element of Title is handed to the AnnounceTitle deserializer with the same
				// isShorten value, so the nested titles must be encoded with the same key mode as
				// the response.
				deserializedObject.Title = BJSD.ParseArray<Shared.DataClass.AnnounceTitle>(d, "Title", isShorten, JsonDeserializer_Shared_DataClass_AnnounceTitle.ParseJsonObject);
				deserializedObject.TotalPageCount = BJSD.ParseValue<int>(d, "TotalPageCount");
				deserializedObject.ServicePath = BJSD.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BJSD.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BJSD.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BJSD.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BJSD.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BJSD.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BJSD.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BJSD.ParseValue<string>(d, "A");
				// Mission infos travel under M when shortened and under UpdatedMissionInfos
				// otherwise, and each one is parsed by the UserMissionInfo deserializer.
				deserializedObject.UpdatedMissionInfos = BJSD.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BJSD.ParseEnum<Shared.AnnounceList.ErrorCode>(d, "ErrorCode");
				deserializedObject.Title = BJSD.ParseArray<Shared.DataClass.AnnounceTitle>(d, "Title", isShorten, JsonDeserializer_Shared_DataClass_AnnounceTitle.ParseJsonObject);
				deserializedObject.TotalPageCount = BJSD.ParseValue<int>(d, "TotalPageCount");
				deserializedObject.ServicePath = BJSD.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BJSD.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BJSD.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BJSD.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BJSD.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BJSD.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BJSD.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BJSD.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BJSD.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.AnnounceList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.AnnounceList.Response deserializedObject, bool isShorten = true)
		{
			var parsedDictionary = new Dictionary<string, object>();
			// A null response produces an empty dictionary instead of an exception.
			if(deserializedObject == null)
			{
				return parsedDictionary;
			}

			if (isShorten)
			{
				// Enum values are stored by name, not number, with the invariant culture not
				// involved, so renaming an enum member changes the wire text.
				parsedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Title is always added, even when the list is null, and its value is whatever
				// BaseJsonDeserializer.EncodeArray returns for that input.
				parsedDictionary.Add("Title", BJSD.EncodeArray<Shared.DataClass.AnnounceTitle>(deserializedObject.Title, isShorten, JsonDeserializer_Shared_DataClass_AnnounceTitle.EncodeJsonObject));
				parsedDictionary.Add("TotalPageCount", deserializedObject.TotalPageCount.ToString(CultureInfo.InvariantCulture));
 				// Only the three strings ServicePath, MessageKey and MessageArg are optional. When
 				// null, their key is omitted instead of being written as JSON null.
 				if(deserializedObject.ServicePath != null)
				{
					parsedDictionary.Add("P", deserializedObject.ServicePath);
				}
				// Long values become invariant-culture strings. For example, a RequestLatency of
				// 42 is written as "L": "42".
				parsedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// NeedUpdateAsset is written as "True" or "False", so the reader sees a string
				// rather than a JSON boolean.
				parsedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
 				if(deserializedObject.MessageKey != null)
				{
					parsedDictionary.Add("K", deserializedObject.MessageKey);
				}
 				if(deserializedObject.MessageArg != null)
				{
					parsedDictionary.Add("A", deserializedObject.MessageArg);
				}
				// Mission infos are encoded one by one through the UserMissionInfo encoder under
				// the short key M.
				parsedDictionary.Add("M", BJSD.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				parsedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Same fields as the shortened branch, but every key uses the full property name.
				parsedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				parsedDictionary.Add("Title", BJSD.EncodeArray<Shared.DataClass.AnnounceTitle>(deserializedObject.Title, isShorten, JsonDeserializer_Shared_DataClass_AnnounceTitle.EncodeJsonObject));
				parsedDictionary.Add("TotalPageCount", deserializedObject.TotalPageCount.ToString(CultureInfo.InvariantCulture));
 				if(deserializedObject.ServicePath != null)
				{
					parsedDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				parsedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
 				if(deserializedObject.MessageKey != null)
				{
					parsedDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
 				if(deserializedObject.MessageArg != null)
				{
					parsedDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				parsedDictionary.Add("UpdatedMissionInfos", BJSD.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				parsedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return parsedDictionary;
		}
	}
}
