/*
 * Translates a GetSeasonEventRankList.Response between JSON and its fields, including the nested
 * RankDatas list and the UpdatedMissionInfos list from the base response. Nested elements are
 * passed through BaseJsonDeserializer.ParseArray and EncodeArray to the DataClass converters'
 * ParseJsonObject and EncodeJsonObject. The same isShorten flag goes down with them, so every
 * element uses the outer key scheme. In shortened mode the ten base-response fields listed by
 * GetConvertDictionary travel under one-letter keys, while ErrorCode, RankDatas and
 * IsUserRegistered keep their full names in both modes. Parsing and encoding must agree on the
 * flag, because a shortened payload read in full mode finds none of its one-letter keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetSeasonEventRankList_Response
	{
		public static string GetServiceName()
		{
			// This response type reports no service name.
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if(isPropertyToShorten)
			{
				// The one-letter keys belong to this type alone. L here means RequestLatency, but
				// the request converter uses L for LoginId, so a mapping must come from the
				// converter of the type being handled.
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
			}	// if
			else
			{
				// This is the reverse direction, from short key to property name, for expanding
				// the keys of a shortened payload.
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
			}	// if
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with an empty Response when the JSON object has no keys or the string
		/// does not parse to an object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out GetSeasonEventRankList.Response deserializedObject, bool isShorten = true)
		{
			IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// The as-cast gives null when the parsed value is not a JSON object. An empty object
			// also returns false, together with a default Response.
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				deserializedObject = new GetSeasonEventRankList.Response();
				return false;
			}	// if
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out GetSeasonEventRankList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new GetSeasonEventRankList.Response();
			if(isShorten)
			{
				// ErrorCode and BaseErrorCode are read with ParseEnum, matching the encoder below,
				// which writes enums as text rather than as plain numbers.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetSeasonEventRankList.ErrorCode>(d, "ErrorCode");	//B
				// Each RankDatas element is parsed by the RankData converter in the same mode as
				// this object. A shortened response therefore also expects shortened keys inside
				// every rank entry.
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.RankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_RankData.ParseJsonObject);	//A
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");	// BaseResponse
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");	// BaseResponse
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");	// BaseResponse
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");	// BaseResponse
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");	// BaseResponse
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");	// BaseResponse
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");	// BaseResponse
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");	// BaseResponse
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");	// BaseResponse
				// In shortened mode M holds the mission info array. Its elements go through the
				// UserMissionInfo converter with the same flag.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);	// BaseResponse
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");	// BaseResponse
			}	// if
			else
			{
				// The full-name branch reads the same fields, using property names as keys. Only
				// the ten base-response keys differ from the shortened branch.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetSeasonEventRankList.ErrorCode>(d, "ErrorCode");	//B
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.RankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_RankData.ParseJsonObject);	//A
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");	// BaseResponse
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");	// BaseResponse
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");	// BaseResponse
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");	// BaseResponse
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");	// BaseResponse
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");	// BaseResponse
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");	// BaseResponse
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");	// BaseResponse
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");	// BaseResponse
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);	// BaseResponse
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");	// BaseResponse
			}	// if else
			return true;
		}

		public static string EncodeJsonString(GetSeasonEventRankList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(GetSeasonEventRankList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null response encodes to an empty dictionary, so nothing further is evaluated and
			// EncodeJsonString returns "{}".
			if(deserializedObject == null)	return dictionary;
			if(isShorten)
			{
				// Enum.ToString() writes the member's name, or the number as digits when no named
				// member matches the value.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());	//B
				// Both array fields are added whatever their contents, holding whatever
				// EncodeArray returns for the list. The string fields, by contrast, are dropped
				// when null.
				dictionary.Add("RankDatas", BaseJsonDeserializer.EncodeArray<DataClass.RankData>(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_RankData.EncodeJsonObject));	//A
				// ServicePath, MessageKey and MessageArg are omitted when null, so the output can
				// lack P, K and A while every other key is present.
				if(deserializedObject.ServicePath != null)	dictionary.Add("P", deserializedObject.ServicePath);	// BaseResponse
				// Longs and bools are written as invariant-culture strings. For example,
				// RequestLatency 120 becomes "120" and NeedUpdateAsset true becomes "True".
				dictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());	// BaseResponse
				if(deserializedObject.MessageKey != null)	dictionary.Add("K", deserializedObject.MessageKey);	// BaseResponse
				if(deserializedObject.MessageArg != null)	dictionary.Add("A", deserializedObject.MessageArg);	// BaseResponse
				dictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));	// BaseResponse
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));	// BaseResponse
			}	// if
			else
			{
				// The full-name branch adds the same entries in the same order and under the same
				// null rules, keyed by property name.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());	//B
				dictionary.Add("RankDatas", BaseJsonDeserializer.EncodeArray<DataClass.RankData>(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_RankData.EncodeJsonObject));	//A
				if(deserializedObject.ServicePath != null)	dictionary.Add("ServicePath", deserializedObject.ServicePath);	// BaseResponse
				dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));	// BaseResponse
				dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());	// BaseResponse
				if(deserializedObject.MessageKey != null)	dictionary.Add("MessageKey", deserializedObject.MessageKey);	// BaseResponse
				if(deserializedObject.MessageArg != null)	dictionary.Add("MessageArg", deserializedObject.MessageArg);	// BaseResponse
				// Passing isShorten false here makes every mission info element use full key names
				// too, which keeps the nested objects consistent with this dictionary.
				dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));	// BaseResponse
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));	// BaseResponse
			}	// if else
			return dictionary;
		}
	}
}
