/*
 * Turns a Shared.AreaList.Response into a MiniJSON dictionary or string and back, in short-key or
 * full-name form. Only the ten response fields common to all responses, ServicePath through
 * UpdatedMissionInfos, have short keys; the area-list fields, ErrorCode and IsUserRegistered keep
 * their full names in both modes. Nested objects and arrays of objects go through their own
 * generated classes' ParseJsonObject and EncodeJsonObject, passed as delegates with the same
 * isShorten, so one flag picks the key form for the whole tree. JsonDeserializer's generic members
 * reach the dictionary parse, the encode and the key map here by reflection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.AreaList.Response to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_AreaList_Response
	{
		/// <summary>
		/// A response has no service path of its own, so this gives the empty string. That matches
		/// what JsonDeserializer.GetServiceName&lt;T&gt; gives for a type with no ServiceName
		/// field.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// These short keys only have meaning for this type. Here "L" stands for RequestLatency,
		/// while in the request's map "L" stands for LoginId. True maps "ResponseTimeMs" to "R",
		/// and false maps "R" back.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
				returnDictionary.Add("ServicePath", "P");
				returnDictionary.Add("RequestLatency", "L");
				returnDictionary.Add("ProcessDelayMs", "D");
				returnDictionary.Add("ProcessTimeMs", "T");
				returnDictionary.Add("ResponseTimeMs", "R");
				returnDictionary.Add("NeedUpdateAsset", "U");
				returnDictionary.Add("BaseErrorCode", "B");
				returnDictionary.Add("MessageKey", "K");
				returnDictionary.Add("MessageArg", "A");
				returnDictionary.Add("UpdatedMissionInfos", "M");
			} else {
				returnDictionary.Add("P", "ServicePath");
				returnDictionary.Add("L", "RequestLatency");
				returnDictionary.Add("D", "ProcessDelayMs");
				returnDictionary.Add("T", "ProcessTimeMs");
				returnDictionary.Add("R", "ResponseTimeMs");
				returnDictionary.Add("U", "NeedUpdateAsset");
				returnDictionary.Add("B", "BaseErrorCode");
				returnDictionary.Add("K", "MessageKey");
				returnDictionary.Add("A", "MessageArg");
				returnDictionary.Add("M", "UpdatedMissionInfos");
			}
			return returnDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.AreaList.Response deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Text that is not a JSON object, or is an empty object, gives false with a new
			// Response instead of a null out value.
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.AreaList.Response();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Shared.AreaList.Response deserializedObject, bool isShorten = true)
		{
			// The two branches read the same area-list keys. They differ only in the keys of the
			// ten common fields from ServicePath on, which must match GetConvertDictionary.
			deserializedObject = new Shared.AreaList.Response();
			if (isShorten == true) {
				// The encode writes enums as member names through ToString, and ParseEnum reads
				// this key back into the area list's own ErrorCode. That is a different enum from
				// BaseErrorCode further down.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AreaList.ErrorCode>(d, "ErrorCode");
				// ParseClass hands the nested dictionary to BattleData's generated parser with the
				// same isShorten, so the nested keys follow the same short or full form as this
				// level.
				deserializedObject.SoloBattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "SoloBattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
				deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>(d, "UserAreaMapData", isShorten, JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);
				deserializedObject.AreaInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAdventureData>(d, "AreaInfo", isShorten, JsonDeserializer_Shared_DataClass_UserAdventureData.ParseJsonObject);
				// Arrays of plain values use ParseArray without a delegate; arrays of classes, as
				// on the next line, pass the element type's generated parser.
				deserializedObject.InactiveSmallzoneIds = BaseJsonDeserializer.ParseArray<int>(d, "InactiveSmallzoneIds");
				deserializedObject.TriggerEvent = BaseJsonDeserializer.ParseArray<Shared.DataClass.TriggerEventAdventureData>(d, "TriggerEvent", isShorten, JsonDeserializer_Shared_DataClass_TriggerEventAdventureData.ParseJsonObject);
				// The three buff rates are doubles, which the encode writes as invariant-culture
				// text.
				deserializedObject.UserExpBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "UserExpBuffRate");
				deserializedObject.GoldBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "GoldBuffRate");
				deserializedObject.EventPointBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "EventPointBuffRate");
				deserializedObject.IsActivedEndlessArea = BaseJsonDeserializer.ParseValue<bool>(d, "IsActivedEndlessArea");
				deserializedObject.EndlessAlert = BaseJsonDeserializer.ParseValue<bool>(d, "EndlessAlert");
				deserializedObject.DailyAlert = BaseJsonDeserializer.ParseValue<bool>(d, "DailyAlert");
				deserializedObject.PrevZoneEnterType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ZoneEnterType>(d, "PrevZoneEnterType");
				deserializedObject.ChallengeMission = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeMissionListData>(d, "ChallengeMission", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionListData.ParseJsonObject);
				deserializedObject.CompletedChallengeIndex = BaseJsonDeserializer.ParseArray<int>(d, "CompletedChallengeIndex");
				deserializedObject.DailyZoneInfo = BaseJsonDeserializer.ParseArray<Shared.DataClass.DailyZoneEnterCountInfo>(d, "DailyZoneInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject);
				deserializedObject.BlockButton = BaseJsonDeserializer.ParseArray<int>(d, "BlockButton");
				deserializedObject.ChallengeComicData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ComicGroupRefineData>(d, "ChallengeComicData", isShorten, JsonDeserializer_Shared_DataClass_ComicGroupRefineData.ParseJsonObject);
				// From here on the common response fields use the short keys P, L, D, T, R, U, B,
				// K, A and M, in the same order as GetConvertDictionary.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// BaseErrorCode is the Shared.BaseSocketItem enum shared by responses, read from
				// "B", apart from the area list's own ErrorCode above.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no short key, so it is read by its full name in both
				// branches, as in the request.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				// In the full-name branch every key is the field's own name; the calls and their
				// order match the branch above.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AreaList.ErrorCode>(d, "ErrorCode");
				deserializedObject.SoloBattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "SoloBattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
				deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>(d, "UserAreaMapData", isShorten, JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);
				deserializedObject.AreaInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAdventureData>(d, "AreaInfo", isShorten, JsonDeserializer_Shared_DataClass_UserAdventureData.ParseJsonObject);
				deserializedObject.InactiveSmallzoneIds = BaseJsonDeserializer.ParseArray<int>(d, "InactiveSmallzoneIds");
				deserializedObject.TriggerEvent = BaseJsonDeserializer.ParseArray<Shared.DataClass.TriggerEventAdventureData>(d, "TriggerEvent", isShorten, JsonDeserializer_Shared_DataClass_TriggerEventAdventureData.ParseJsonObject);
				deserializedObject.UserExpBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "UserExpBuffRate");
				deserializedObject.GoldBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "GoldBuffRate");
				deserializedObject.EventPointBuffRate = BaseJsonDeserializer.ParseValue<double>(d, "EventPointBuffRate");
				deserializedObject.IsActivedEndlessArea = BaseJsonDeserializer.ParseValue<bool>(d, "IsActivedEndlessArea");
				deserializedObject.EndlessAlert = BaseJsonDeserializer.ParseValue<bool>(d, "EndlessAlert");
				deserializedObject.DailyAlert = BaseJsonDeserializer.ParseValue<bool>(d, "DailyAlert");
				deserializedObject.PrevZoneEnterType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ZoneEnterType>(d, "PrevZoneEnterType");
				deserializedObject.ChallengeMission = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeMissionListData>(d, "ChallengeMission", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionListData.ParseJsonObject);
				deserializedObject.CompletedChallengeIndex = BaseJsonDeserializer.ParseArray<int>(d, "CompletedChallengeIndex");
				deserializedObject.DailyZoneInfo = BaseJsonDeserializer.ParseArray<Shared.DataClass.DailyZoneEnterCountInfo>(d, "DailyZoneInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject);
				deserializedObject.BlockButton = BaseJsonDeserializer.ParseArray<int>(d, "BlockButton");
				deserializedObject.ChallengeComicData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ComicGroupRefineData>(d, "ChallengeComicData", isShorten, JsonDeserializer_Shared_DataClass_ComicGroupRefineData.ParseJsonObject);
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
			// Returns true whatever keys were present; what a missing key yields is left to the
			// BaseJsonDeserializer calls.
			return true;
		}

		public static string EncodeJsonString(Shared.AreaList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.AreaList.Response deserializedObject, bool isShorten = true)
		{
			// Dictionary.Add throws on a key already added, so a new field needs a key unused in
			// its branch, and a short key unused by the other fields.
			var deserializedDictionary = new Dictionary<string, object>();
			// A null response encodes as an empty dictionary instead of throwing.
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				// Enums are written as their member names, not numbers.
				deserializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null nested object leaves its key out entirely. A present one is encoded by
				// its own generated class with the same isShorten, so its keys take the same form.
				if (deserializedObject.SoloBattleData != null) {
					deserializedDictionary.Add("SoloBattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.SoloBattleData, isShorten));
				}
				if (deserializedObject.UserAreaMapData != null) {
					deserializedDictionary.Add("UserAreaMapData", JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten));
				}
				if (deserializedObject.AreaInfo != null) {
					deserializedDictionary.Add("AreaInfo", JsonDeserializer_Shared_DataClass_UserAdventureData.EncodeJsonObject(deserializedObject.AreaInfo, isShorten));
				}
				// Array keys are always added, whatever the array holds; what a null array becomes
				// is up to BaseJsonDeserializer.EncodeArray.
				deserializedDictionary.Add("InactiveSmallzoneIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.InactiveSmallzoneIds));
				deserializedDictionary.Add("TriggerEvent", BaseJsonDeserializer.EncodeArray<Shared.DataClass.TriggerEventAdventureData>(deserializedObject.TriggerEvent, isShorten, JsonDeserializer_Shared_DataClass_TriggerEventAdventureData.EncodeJsonObject));
				// Doubles use the invariant culture, so a rate of 1.5 is written "1.5" on any
				// locale, never "1,5".
				deserializedDictionary.Add("UserExpBuffRate", deserializedObject.UserExpBuffRate.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("GoldBuffRate", deserializedObject.GoldBuffRate.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EventPointBuffRate", deserializedObject.EventPointBuffRate.ToString(CultureInfo.InvariantCulture));
				// bool.ToString writes "True" or "False".
				deserializedDictionary.Add("IsActivedEndlessArea", deserializedObject.IsActivedEndlessArea.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EndlessAlert", deserializedObject.EndlessAlert.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("DailyAlert", deserializedObject.DailyAlert.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("PrevZoneEnterType", deserializedObject.PrevZoneEnterType.ToString());
				deserializedDictionary.Add("ChallengeMission", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeMissionListData>(deserializedObject.ChallengeMission, isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionListData.EncodeJsonObject));
				deserializedDictionary.Add("CompletedChallengeIndex", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CompletedChallengeIndex));
				deserializedDictionary.Add("DailyZoneInfo", BaseJsonDeserializer.EncodeArray<Shared.DataClass.DailyZoneEnterCountInfo>(deserializedObject.DailyZoneInfo, isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject));
				deserializedDictionary.Add("BlockButton", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BlockButton));
				if (deserializedObject.ChallengeComicData != null) {
					deserializedDictionary.Add("ChallengeComicData", JsonDeserializer_Shared_DataClass_ComicGroupRefineData.EncodeJsonObject(deserializedObject.ChallengeComicData, isShorten));
				}
				// A null ServicePath, like the other null strings below, leaves its key out
				// instead of writing a null value.
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("P", deserializedObject.ServicePath);
				}
				// The four timing fields are longs written as invariant-culture digits under their
				// short keys L, D, T and R.
				deserializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// BaseErrorCode is written by member name under "B", which the parse reads back
				// with ParseEnum.
				deserializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("A", deserializedObject.MessageArg);
				}
				// Updated mission infos go under "M" through EncodeArray, with UserMissionInfo's
				// generated encoder and the same isShorten.
				deserializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered has no short key, so it keeps its full name here too.
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				// The full-name branch repeats the steps above with full names for the ten common
				// fields. A field added to one branch must be added to the other as well.
				deserializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.SoloBattleData != null) {
					deserializedDictionary.Add("SoloBattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.SoloBattleData, isShorten));
				}
				if (deserializedObject.UserAreaMapData != null) {
					deserializedDictionary.Add("UserAreaMapData", JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten));
				}
				if (deserializedObject.AreaInfo != null) {
					deserializedDictionary.Add("AreaInfo", JsonDeserializer_Shared_DataClass_UserAdventureData.EncodeJsonObject(deserializedObject.AreaInfo, isShorten));
				}
				deserializedDictionary.Add("InactiveSmallzoneIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.InactiveSmallzoneIds));
				deserializedDictionary.Add("TriggerEvent", BaseJsonDeserializer.EncodeArray<Shared.DataClass.TriggerEventAdventureData>(deserializedObject.TriggerEvent, isShorten, JsonDeserializer_Shared_DataClass_TriggerEventAdventureData.EncodeJsonObject));
				deserializedDictionary.Add("UserExpBuffRate", deserializedObject.UserExpBuffRate.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("GoldBuffRate", deserializedObject.GoldBuffRate.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EventPointBuffRate", deserializedObject.EventPointBuffRate.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("IsActivedEndlessArea", deserializedObject.IsActivedEndlessArea.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EndlessAlert", deserializedObject.EndlessAlert.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("DailyAlert", deserializedObject.DailyAlert.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("PrevZoneEnterType", deserializedObject.PrevZoneEnterType.ToString());
				deserializedDictionary.Add("ChallengeMission", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeMissionListData>(deserializedObject.ChallengeMission, isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionListData.EncodeJsonObject));
				deserializedDictionary.Add("CompletedChallengeIndex", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CompletedChallengeIndex));
				deserializedDictionary.Add("DailyZoneInfo", BaseJsonDeserializer.EncodeArray<Shared.DataClass.DailyZoneEnterCountInfo>(deserializedObject.DailyZoneInfo, isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject));
				deserializedDictionary.Add("BlockButton", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BlockButton));
				if (deserializedObject.ChallengeComicData != null) {
					deserializedDictionary.Add("ChallengeComicData", JsonDeserializer_Shared_DataClass_ComicGroupRefineData.EncodeJsonObject(deserializedObject.ChallengeComicData, isShorten));
				}
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				deserializedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			// Holds strings, nested dictionaries and encoded arrays, ready for
			// MiniJSON.Json.Serialize in EncodeJsonString.
			return deserializedDictionary;
		}
	}
}
