/*
 * Converts the battle-challenge-info response between JSON text, a MiniJSON dictionary and the
 * Response object. The base reply fields can be written with one-letter keys or full property
 * names. Text is decoded into a dictionary, which the dictionary overload reads field by field.
 * The nested MissionData object and the UpdatedMissionInfos entries are delegated to their own
 * converters with the same isShorten flag. Encoding walks the same fields into a dictionary for
 * MiniJSON, so parse and encode must agree on the flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.BattleChallengeInfo;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleChallengeInfo_Response
	{
		/// <summary>
		/// Returns an empty string, as the announce-detail response converter does.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds the key map for the base reply fields only; ErrorCode, MissionData and
		/// IsUserRegistered keep full names. With true, ProcessTimeMs maps to T; with false, T maps
		/// back to ProcessTimeMs. A new dictionary is made on each call, so changing it does not
		/// affect later calls.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var result = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				result.Add("ServicePath", "P");
				result.Add("RequestLatency", "L");
				result.Add("ProcessDelayMs", "D");
				result.Add("ProcessTimeMs", "T");
				result.Add("ResponseTimeMs", "R");
				result.Add("NeedUpdateAsset", "U");
				result.Add("BaseErrorCode", "B");
				result.Add("MessageKey", "K");
				result.Add("MessageArg", "A");
				result.Add("UpdatedMissionInfos", "M");
			} else {
				result.Add("P", "ServicePath");
				result.Add("L", "RequestLatency");
				result.Add("D", "ProcessDelayMs");
				result.Add("T", "ProcessTimeMs");
				result.Add("R", "ResponseTimeMs");
				result.Add("U", "NeedUpdateAsset");
				result.Add("B", "BaseErrorCode");
				result.Add("K", "MessageKey");
				result.Add("A", "MessageArg");
				result.Add("M", "UpdatedMissionInfos");
			}
			return result;
		}

		/// <summary>
		/// Returns false with an empty Response when the text does not decode to a dictionary with
		/// entries, so the out value is never null and the return value is the only failure signal.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.BattleChallengeInfo.Response deserializedObject, bool isShorten = true)
		{
			var d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.BattleChallengeInfo.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Fills a new Response and returns true in every case; the key names used depend on
		/// isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleChallengeInfo.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleChallengeInfo.Response();
			if (isShorten) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleChallengeInfo.ErrorCode>(d, "ErrorCode");
				// MissionData is a single nested object rather than an array. It is read through
				// ParseClass with the ChallengeMissionRefineData parser and the same isShorten.
				deserializedObject.MissionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeMissionRefineData>(d, "MissionData", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// UpdatedMissionInfos is an array whose elements are read one by one by the
				// UserMissionInfo parser.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				// Same fields in the same order as the short branch, using the long names that
				// GetConvertDictionary(false) restores.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleChallengeInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.MissionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeMissionRefineData>(d, "MissionData", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// Serializes the EncodeJsonObject result with MiniJSON; a null Response gives an empty
		/// JSON object.
		/// </summary>
		public static string EncodeJsonString(Shared.BattleChallengeInfo.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the dictionary form: enums by name, numbers and bools as invariant-culture
		/// strings, so ResponseTimeMs 250 becomes "250". A null Response returns an empty
		/// dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChallengeInfo.Response deserializedObject, bool isShorten = true)
		{
			var result = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return result;
			}
			if (isShorten) {
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// MissionData is written only when non-null, so a reply without it has no
				// MissionData key. The nested object's keys follow the same isShorten.
				if (deserializedObject.MissionData != null) {
					result.Add("MissionData", JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.EncodeJsonObject(deserializedObject.MissionData, isShorten));
				}
				// Null strings are skipped rather than written as JSON null, so parsing meets an
				// absent key for them.
				if (deserializedObject.ServicePath != null) {
					result.Add("P", deserializedObject.ServicePath);
				}
				result.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				result.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				result.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				result.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					result.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					result.Add("A", deserializedObject.MessageArg);
				}
				// UpdatedMissionInfos is added even when null, and the output then depends on what
				// EncodeArray returns.
				result.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				// Mirror of the short branch with full names; keys must stay unique, because
				// Dictionary.Add throws on a duplicate.
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.MissionData != null) {
					result.Add("MissionData", JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.EncodeJsonObject(deserializedObject.MissionData, isShorten));
				}
				if (deserializedObject.ServicePath != null) {
					result.Add("ServicePath", deserializedObject.ServicePath);
				}
				result.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				result.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					result.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					result.Add("MessageArg", deserializedObject.MessageArg);
				}
				result.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return result;
		}
	}
}
