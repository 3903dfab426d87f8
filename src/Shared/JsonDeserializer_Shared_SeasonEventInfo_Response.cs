/*
 * Converts a season-event info response to and from MiniJSON dictionaries and strings. The
 * response carries event-specific fields (error code, rank, daily and total points, event data and
 * reward lists) plus common response fields (service path, timings, asset-update flag, base error
 * code, message key and argument, updated missions). Only the common fields switch between full
 * and one-letter keys with isShorten. Nested event data, reward arrays and mission infos are
 * delegated to the matching per-type deserializers, and isShorten is passed down to them so the
 * whole tree uses one key mode. Encoding builds a dictionary first and then serializes it. Parsing
 * deserializes the string first and then reads each field.
 */
using MiniJSON;
using Shared;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_SeasonEventInfo_Response
	{
		/// <summary>
		/// Returns an empty string, so unlike the request class there is no service name to report
		/// for this type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Lists the ten common response fields with their one-letter keys, inverted when
		/// isPropertyToShorten is false. Some letters collide with the request map: "L" means
		/// RequestLatency here but LoginId in the request, and "R" means ResponseTimeMs here but
		/// RequestTimeMs there. A short key is therefore only meaningful together with the message
		/// type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> tempConvertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				tempConvertDictionary.Add("ServicePath", "P");
				tempConvertDictionary.Add("RequestLatency", "L");
				tempConvertDictionary.Add("ProcessDelayMs", "D");
				tempConvertDictionary.Add("ProcessTimeMs", "T");
				tempConvertDictionary.Add("ResponseTimeMs", "R");
				tempConvertDictionary.Add("NeedUpdateAsset", "U");
				tempConvertDictionary.Add("BaseErrorCode", "B");
				tempConvertDictionary.Add("MessageKey", "K");
				tempConvertDictionary.Add("MessageArg", "A");
				tempConvertDictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				tempConvertDictionary.Add("P", "ServicePath");
				tempConvertDictionary.Add("L", "RequestLatency");
				tempConvertDictionary.Add("D", "ProcessDelayMs");
				tempConvertDictionary.Add("T", "ProcessTimeMs");
				tempConvertDictionary.Add("R", "ResponseTimeMs");
				tempConvertDictionary.Add("U", "NeedUpdateAsset");
				tempConvertDictionary.Add("B", "BaseErrorCode");
				tempConvertDictionary.Add("K", "MessageKey");
				tempConvertDictionary.Add("A", "MessageArg");
				tempConvertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return tempConvertDictionary;
		}

		/// <summary>
		/// Returns false when the text is not a JSON object or is an empty object such as "{}". In
		/// either case the out parameter still gets a new default response.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out SeasonEventInfo.Response deserializedObject, bool isShorten = true)
		{
			IDictionary tempDictionary = Json.Deserialize(jsonString) as IDictionary;
			if (tempDictionary == null || tempDictionary.Count == 0)
			{
				deserializedObject = new SeasonEventInfo.Response();
				return false;
			}
			return JsonDeserializer_Shared_SeasonEventInfo_Response.ParseJsonObject(tempDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true once it is reached, whatever keys are missing from d. The
		/// event-specific fields use the same keys in both branches; only the common fields change.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out SeasonEventInfo.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new SeasonEventInfo.Response();
			if (isShorten)
			{
				// ErrorCode is the event-specific enum. BaseErrorCode, read further down, is a
				// separate common field under its own key.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<SeasonEventInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.IsEventPointEnabled = BaseJsonDeserializer.ParseValue<bool>(d, "IsEventPointEnabled");
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<long>(d, "Rank");
				deserializedObject.PrevDayPoint = BaseJsonDeserializer.ParseValue<long>(d, "PrevDayPoint");
				deserializedObject.CurrDayPoint = BaseJsonDeserializer.ParseValue<long>(d, "CurrDayPoint");
				deserializedObject.TotalPoint = BaseJsonDeserializer.ParseValue<long>(d, "TotalPoint");
				// isShorten is forwarded so that the nested SeasonEventData and each reward entry
				// are read with the same key mode as this object. Mixing modes between parent and
				// children would break the nested lookups.
				deserializedObject.SeasonEventData = BaseJsonDeserializer.ParseClass<SeasonEventData>(d, "SeasonEventData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventData.ParseJsonObject);
				deserializedObject.PointRewardData = BaseJsonDeserializer.ParseArray<SeasonEventPointRewardData>(d, "PointRewardData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData.ParseJsonObject);
				deserializedObject.RankRewardData = BaseJsonDeserializer.ParseArray<SeasonEventRankRewardData>(d, "RankRewardData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData.ParseJsonObject);
				// From here on, the common fields are read under single letters. Each letter must
				// match the one used in EncodeJsonObject and GetConvertDictionary.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// The base error code is an enum declared on BaseSocketItem, separate from
				// SeasonEventInfo.ErrorCode.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission infos are an array read under "M", again with isShorten passed down to
				// each element's parser.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<SeasonEventInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.IsEventPointEnabled = BaseJsonDeserializer.ParseValue<bool>(d, "IsEventPointEnabled");
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<long>(d, "Rank");
				deserializedObject.PrevDayPoint = BaseJsonDeserializer.ParseValue<long>(d, "PrevDayPoint");
				deserializedObject.CurrDayPoint = BaseJsonDeserializer.ParseValue<long>(d, "CurrDayPoint");
				deserializedObject.TotalPoint = BaseJsonDeserializer.ParseValue<long>(d, "TotalPoint");
				deserializedObject.SeasonEventData = BaseJsonDeserializer.ParseClass<SeasonEventData>(d, "SeasonEventData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventData.ParseJsonObject);
				deserializedObject.PointRewardData = BaseJsonDeserializer.ParseArray<SeasonEventPointRewardData>(d, "PointRewardData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData.ParseJsonObject);
				deserializedObject.RankRewardData = BaseJsonDeserializer.ParseArray<SeasonEventRankRewardData>(d, "RankRewardData", isShorten, JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// The isShorten value passed here must match the one later given to ParseJsonObject, or
		/// the common fields will not be found.
		/// </summary>
		public static string EncodeJsonString(SeasonEventInfo.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_SeasonEventInfo_Response.EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Scalars are stored as invariant-culture strings, so TotalPoint = 12345 becomes "12345"
		/// and NeedUpdateAsset becomes "True" or "False". Enums become their ToString text. A null
		/// response yields an empty dictionary, which serializes to "{}" and is rejected by the
		/// string parser.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(SeasonEventInfo.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tempDictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return tempDictionary;
			}
			if (isShorten)
			{
				tempDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				tempDictionary.Add("IsEventPointEnabled", deserializedObject.IsEventPointEnabled.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("PrevDayPoint", deserializedObject.PrevDayPoint.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("CurrDayPoint", deserializedObject.CurrDayPoint.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("TotalPoint", deserializedObject.TotalPoint.ToString(CultureInfo.InvariantCulture));
				// SeasonEventData is only added when non-null, so a missing key on parse
				// corresponds to a null here.
				if (deserializedObject.SeasonEventData != null)
				{
					tempDictionary.Add("SeasonEventData", JsonDeserializer_Shared_DataClass_SeasonEventData.EncodeJsonObject(deserializedObject.SeasonEventData, isShorten));
				}
				// Reward arrays are always added, null or not, with their handling left to
				// EncodeArray. Each element is encoded in the same key mode as this object.
				tempDictionary.Add("PointRewardData", BaseJsonDeserializer.EncodeArray(deserializedObject.PointRewardData, isShorten, JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData.EncodeJsonObject));
				tempDictionary.Add("RankRewardData", BaseJsonDeserializer.EncodeArray(deserializedObject.RankRewardData, isShorten, JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData.EncodeJsonObject));
				// Null strings (path, message key, message argument) are left out rather than
				// written as null.
				if (deserializedObject.ServicePath != null)
				{
					tempDictionary.Add("P", deserializedObject.ServicePath);
				}
				tempDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					tempDictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					tempDictionary.Add("A", deserializedObject.MessageArg);
				}
				// Mission infos go under "M" in short mode, matching the key the parser reads.
				tempDictionary.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				tempDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The event-specific fields use the same keys as in the short branch, so only the
				// common fields differ between the two encodings.
				tempDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				tempDictionary.Add("IsEventPointEnabled", deserializedObject.IsEventPointEnabled.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("PrevDayPoint", deserializedObject.PrevDayPoint.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("CurrDayPoint", deserializedObject.CurrDayPoint.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("TotalPoint", deserializedObject.TotalPoint.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SeasonEventData != null)
				{
					tempDictionary.Add("SeasonEventData", JsonDeserializer_Shared_DataClass_SeasonEventData.EncodeJsonObject(deserializedObject.SeasonEventData, isShorten));
				}
				tempDictionary.Add("PointRewardData", BaseJsonDeserializer.EncodeArray(deserializedObject.PointRewardData, isShorten, JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData.EncodeJsonObject));
				tempDictionary.Add("RankRewardData", BaseJsonDeserializer.EncodeArray(deserializedObject.RankRewardData, isShorten, JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
				{
					tempDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				tempDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					tempDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					tempDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				tempDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				tempDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return tempDictionary;
		}
	}
}
