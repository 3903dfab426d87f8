/*
 * Converts the login response between the object and a MiniJSON dictionary. Besides the common
 * response fields, the response carries account, card, friend, item, deck, egg, mission, event,
 * booster, option and battle data. Text is deserialized and checked for a non-empty dictionary
 * before the dictionary overload builds a new response field by field; encoding builds the
 * dictionary and can then serialize it. Only the ten common fields listed by GetConvertDictionary
 * change keys with isShorten, while every login-specific field and IsUserRegistered keep full
 * names. Nested objects and arrays are handed to their per-type converters together with the same
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.Login.Response to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_Login_Response
	{
		/// <summary>
		/// Always yields the empty string; none of the conversion methods below call it.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new map per call. true maps full names to one-letter keys ("SessionId" is not
		/// among them), and false inverts it, so GetConvertDictionary(false)["U"] is
		/// "NeedUpdateAsset". The map covers only the ten common fields, which is why a caller
		/// using it to rename keys leaves every login-specific key unchanged.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			// Keep both branches exact inverses and in step with the "P" to "M" keys used in
			// ParseJsonObject and EncodeJsonObject. Reusing a letter makes Dictionary.Add throw
			// ArgumentException.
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

		public static bool ParseJsonObject(string jsonString, out Shared.Login.Response deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Returns false with a default response when MiniJSON's result is not an IDictionary,
			// including null, or is an object with no keys such as "{}". Anything else goes to the
			// dictionary overload.
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.Login.Response();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Uses four kinds of reader: ParseValue for scalars, ParseEnum for the two enums,
		/// ParseClass for single nested objects, and ParseArray either with a per-element converter
		/// for object arrays or without one for int and string arrays. The out value is created
		/// before any read, and the method returns true on every path that completes.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Login.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Login.Response();
			if (isShorten == true) {
				// ErrorCode (the login-specific enum) and BaseErrorCode (the shared enum read
				// under "B" further down) are distinct fields with distinct keys; only the latter
				// is ever shortened.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Login.ErrorCode>(d, "ErrorCode");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				// Single nested objects go through ParseClass with the owning type's
				// ParseJsonObject as a method group. isShorten is forwarded so AccountInfo's own
				// keys are read in the same style.
				deserializedObject.AccountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.AccountInfo>(d, "AccountInfo", isShorten, JsonDeserializer_Shared_DataClass_AccountInfo.ParseJsonObject);
				// Object arrays pass an element converter; CardInfos, FriendInfos, ItemInfos and
				// the other object lists below follow this same pattern.
				deserializedObject.CardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "CardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.FriendInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.FriendInfo>(d, "FriendInfos", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendReqCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendReqCount");
				deserializedObject.ItemInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "ItemInfos", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
				deserializedObject.EggDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EggData>(d, "EggDatas", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.MissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "MissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.EventBuffInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventBuffData>(d, "EventBuffInfos", isShorten, JsonDeserializer_Shared_DataClass_EventBuffData.ParseJsonObject);
				deserializedObject.EventImageBannerInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EventImageBannerData>(d, "EventImageBannerInfo", isShorten, JsonDeserializer_Shared_DataClass_EventImageBannerData.ParseJsonObject);
				deserializedObject.EventMonsterDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventMonsterData>(d, "EventMonsterDatas", isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.ParseJsonObject);
				// WebSocketPort is read as a plain int under its full key, so it stays readable
				// whichever key style the response uses.
				deserializedObject.WebSocketPort = BaseJsonDeserializer.ParseValue<int>(d, "WebSocketPort");
				deserializedObject.CardCollections = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardCollection>(d, "CardCollections", isShorten, JsonDeserializer_Shared_DataClass_CardCollection.ParseJsonObject);
				deserializedObject.OptionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.OptionData>(d, "OptionData", isShorten, JsonDeserializer_Shared_DataClass_OptionData.ParseJsonObject);
				deserializedObject.CBTNickname = BaseJsonDeserializer.ParseValue<string>(d, "CBTNickname");
				deserializedObject.ShopFlag = BaseJsonDeserializer.ParseValue<int>(d, "ShopFlag");
				deserializedObject.TutorialClearDataArray = BaseJsonDeserializer.ParseArray<Shared.DataClass.TutorialClearData>(d, "TutorialClearDataArray", isShorten, JsonDeserializer_Shared_DataClass_TutorialClearData.ParseJsonObject);
				deserializedObject.BattleExist = BaseJsonDeserializer.ParseValue<bool>(d, "BattleExist");
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				// Primitive arrays take neither a converter nor the flag. AvatarSkins,
				// EpisodeCard, SeasonCard, PointPlusCard, PointCard and NoticeIngameList are all
				// read this way.
				deserializedObject.AvatarSkins = BaseJsonDeserializer.ParseArray<int>(d, "AvatarSkins");
				deserializedObject.TokenItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "TokenItemNumber");
				deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonId");
				deserializedObject.MissionEventId = BaseJsonDeserializer.ParseValue<int>(d, "MissionEventId");
				deserializedObject.BoosterInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.BoosterInfo>(d, "BoosterInfos", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject);
				deserializedObject.EggAccelCount = BaseJsonDeserializer.ParseValue<int>(d, "EggAccelCount");
				deserializedObject.EpisodeCard = BaseJsonDeserializer.ParseArray<int>(d, "EpisodeCard");
				deserializedObject.SeasonCard = BaseJsonDeserializer.ParseArray<int>(d, "SeasonCard");
				deserializedObject.PointPlusCard = BaseJsonDeserializer.ParseArray<int>(d, "PointPlusCard");
				deserializedObject.PointCard = BaseJsonDeserializer.ParseArray<int>(d, "PointCard");
				deserializedObject.NoticeIngameList = BaseJsonDeserializer.ParseArray<string>(d, "NoticeIngameList");
				// IsUserRegistered sits among the login fields and keeps its full key in both
				// branches because it has no short alias.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
				deserializedObject.SwapNumberDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.SwapNumberData>(d, "SwapNumberDatas", isShorten, JsonDeserializer_Shared_DataClass_SwapNumberData.ParseJsonObject);
				// From here the ten common fields switch to the one-letter keys of
				// GetConvertDictionary(true). Each must equal the key written by the matching line
				// in EncodeJsonObject's short branch, or that field round-trips as whatever
				// ParseValue gives for an absent key.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// MissionInfos and UpdatedMissionInfos are both UserMissionInfo arrays but live
				// under separate keys, "MissionInfos" and "M". Only the second is shortened, so
				// the two lists never collide.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			} else {
				// The long-key branch repeats the short one line for line, and only the last ten
				// keys differ. A new field must be added to both branches and to both branches of
				// EncodeJsonObject.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Login.ErrorCode>(d, "ErrorCode");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.AccountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.AccountInfo>(d, "AccountInfo", isShorten, JsonDeserializer_Shared_DataClass_AccountInfo.ParseJsonObject);
				deserializedObject.CardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "CardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.FriendInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.FriendInfo>(d, "FriendInfos", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendReqCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendReqCount");
				deserializedObject.ItemInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "ItemInfos", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
				deserializedObject.EggDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EggData>(d, "EggDatas", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.MissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "MissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.EventBuffInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventBuffData>(d, "EventBuffInfos", isShorten, JsonDeserializer_Shared_DataClass_EventBuffData.ParseJsonObject);
				deserializedObject.EventImageBannerInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EventImageBannerData>(d, "EventImageBannerInfo", isShorten, JsonDeserializer_Shared_DataClass_EventImageBannerData.ParseJsonObject);
				deserializedObject.EventMonsterDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventMonsterData>(d, "EventMonsterDatas", isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.ParseJsonObject);
				deserializedObject.WebSocketPort = BaseJsonDeserializer.ParseValue<int>(d, "WebSocketPort");
				deserializedObject.CardCollections = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardCollection>(d, "CardCollections", isShorten, JsonDeserializer_Shared_DataClass_CardCollection.ParseJsonObject);
				deserializedObject.OptionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.OptionData>(d, "OptionData", isShorten, JsonDeserializer_Shared_DataClass_OptionData.ParseJsonObject);
				deserializedObject.CBTNickname = BaseJsonDeserializer.ParseValue<string>(d, "CBTNickname");
				deserializedObject.ShopFlag = BaseJsonDeserializer.ParseValue<int>(d, "ShopFlag");
				deserializedObject.TutorialClearDataArray = BaseJsonDeserializer.ParseArray<Shared.DataClass.TutorialClearData>(d, "TutorialClearDataArray", isShorten, JsonDeserializer_Shared_DataClass_TutorialClearData.ParseJsonObject);
				deserializedObject.BattleExist = BaseJsonDeserializer.ParseValue<bool>(d, "BattleExist");
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				deserializedObject.AvatarSkins = BaseJsonDeserializer.ParseArray<int>(d, "AvatarSkins");
				deserializedObject.TokenItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "TokenItemNumber");
				deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonId");
				deserializedObject.MissionEventId = BaseJsonDeserializer.ParseValue<int>(d, "MissionEventId");
				deserializedObject.BoosterInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.BoosterInfo>(d, "BoosterInfos", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject);
				deserializedObject.EggAccelCount = BaseJsonDeserializer.ParseValue<int>(d, "EggAccelCount");
				deserializedObject.EpisodeCard = BaseJsonDeserializer.ParseArray<int>(d, "EpisodeCard");
				deserializedObject.SeasonCard = BaseJsonDeserializer.ParseArray<int>(d, "SeasonCard");
				deserializedObject.PointPlusCard = BaseJsonDeserializer.ParseArray<int>(d, "PointPlusCard");
				deserializedObject.PointCard = BaseJsonDeserializer.ParseArray<int>(d, "PointCard");
				deserializedObject.NoticeIngameList = BaseJsonDeserializer.ParseArray<string>(d, "NoticeIngameList");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
				deserializedObject.SwapNumberDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.SwapNumberData>(d, "SwapNumberDatas", isShorten, JsonDeserializer_Shared_DataClass_SwapNumberData.ParseJsonObject);
				// Full-name counterparts of "P", "L", "D", "T", "R", "U", "B", "K", "A" and "M",
				// matching GetConvertDictionary(false).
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
			}
			return true;
		}

		/// <summary>
		/// Serializes EncodeJsonObject's result with MiniJSON. A null response turns into the
		/// serialization of an empty dictionary rather than an exception.
		/// </summary>
		public static string EncodeJsonString(Shared.Login.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the dictionary key by key, mirroring ParseJsonObject. Scalars become
		/// invariant-culture strings and enums become names. Strings and single nested objects are
		/// added only when non-null, while every array key is added unconditionally. Each key is
		/// added once per branch, because a repeat would make Dictionary.Add throw.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Login.Response deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			// Returning here avoids dereferencing a null response on the first property read.
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				// ErrorCode.ToString writes the member name, or the number if the value matches no
				// member.
				deserializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null SessionId leaves the key out entirely, so the reader sees it as absent
				// rather than as an empty string.
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				// Nested single objects are skipped when null; otherwise the nested converter
				// produces a child dictionary using the same isShorten style.
				if (deserializedObject.AccountInfo != null) {
					deserializedDictionary.Add("AccountInfo", JsonDeserializer_Shared_DataClass_AccountInfo.EncodeJsonObject(deserializedObject.AccountInfo, isShorten));
				}
				// Array keys are written before any null check on the list, so "CardInfos" appears
				// in every non-null encoding whatever EncodeArray does with a null list.
				deserializedDictionary.Add("CardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.CardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				deserializedDictionary.Add("FriendInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.FriendInfo>(deserializedObject.FriendInfos, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				// FriendReqCount = 3 is stored as the string "3", not the JSON number 3, matching
				// how every other integer here is written.
				deserializedDictionary.Add("FriendReqCount", deserializedObject.FriendReqCount.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ItemInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.ItemInfos, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
				deserializedDictionary.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardDeckInfo>(deserializedObject.CardDeckInfos, isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));
				deserializedDictionary.Add("EggDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EggData>(deserializedObject.EggDatas, isShorten, JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject));
				deserializedDictionary.Add("MissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.MissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("EventBuffInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventBuffData>(deserializedObject.EventBuffInfos, isShorten, JsonDeserializer_Shared_DataClass_EventBuffData.EncodeJsonObject));
				if (deserializedObject.EventImageBannerInfo != null) {
					deserializedDictionary.Add("EventImageBannerInfo", JsonDeserializer_Shared_DataClass_EventImageBannerData.EncodeJsonObject(deserializedObject.EventImageBannerInfo, isShorten));
				}
				deserializedDictionary.Add("EventMonsterDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventMonsterData>(deserializedObject.EventMonsterDatas, isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.EncodeJsonObject));
				// For WebSocketPort = 8080 this stores "8080"; the invariant culture keeps the
				// digits free of culture-specific formatting.
				deserializedDictionary.Add("WebSocketPort", deserializedObject.WebSocketPort.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("CardCollections", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardCollection>(deserializedObject.CardCollections, isShorten, JsonDeserializer_Shared_DataClass_CardCollection.EncodeJsonObject));
				if (deserializedObject.OptionData != null) {
					deserializedDictionary.Add("OptionData", JsonDeserializer_Shared_DataClass_OptionData.EncodeJsonObject(deserializedObject.OptionData, isShorten));
				}
				// CBTNickname follows the same null-omission rule as the other string fields.
				if (deserializedObject.CBTNickname != null) {
					deserializedDictionary.Add("CBTNickname", deserializedObject.CBTNickname);
				}
				deserializedDictionary.Add("ShopFlag", deserializedObject.ShopFlag.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("TutorialClearDataArray", BaseJsonDeserializer.EncodeArray<Shared.DataClass.TutorialClearData>(deserializedObject.TutorialClearDataArray, isShorten, JsonDeserializer_Shared_DataClass_TutorialClearData.EncodeJsonObject));
				// Booleans are written as "True" or "False" with a capital first letter, as
				// Boolean.ToString produces.
				deserializedDictionary.Add("BattleExist", deserializedObject.BattleExist.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.BattleHostInfo != null) {
					deserializedDictionary.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				// Primitive arrays use the EncodeArray overload that takes no converter and no
				// flag, matching the ParseArray calls without a converter on the read side.
				deserializedDictionary.Add("AvatarSkins", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.AvatarSkins));
				deserializedDictionary.Add("TokenItemNumber", deserializedObject.TokenItemNumber.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("SeasonId", deserializedObject.SeasonId.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("MissionEventId", deserializedObject.MissionEventId.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("BoosterInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.BoosterInfo>(deserializedObject.BoosterInfos, isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject));
				deserializedDictionary.Add("EggAccelCount", deserializedObject.EggAccelCount.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EpisodeCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.EpisodeCard));
				deserializedDictionary.Add("SeasonCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SeasonCard));
				deserializedDictionary.Add("PointPlusCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PointPlusCard));
				deserializedDictionary.Add("PointCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PointCard));
				deserializedDictionary.Add("NoticeIngameList", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.NoticeIngameList));
				// IsUserRegistered keeps its full key in the short branch as well, placed before
				// the shortened common fields.
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("SwapNumberDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.SwapNumberData>(deserializedObject.SwapNumberDatas, isShorten, JsonDeserializer_Shared_DataClass_SwapNumberData.EncodeJsonObject));
				// From here the common fields use one-letter keys, and ServicePath is written only
				// when non-null.
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("P", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// The shared error enum goes under "B" by name, separately from the login-specific
				// "ErrorCode" written earlier.
				deserializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The updated mission list is added under "M" even when empty or unset, so the key
				// is always present in non-null output.
				deserializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			} else {
				// The long-key branch writes the same fields in the same order, and only the final
				// common fields use full names. Any change must be matched in the short branch
				// above and in both ParseJsonObject branches.
				deserializedDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				// Only non-null nested objects are written, and the nested encoders receive
				// isShorten, which is false here.
				if (deserializedObject.AccountInfo != null) {
					deserializedDictionary.Add("AccountInfo", JsonDeserializer_Shared_DataClass_AccountInfo.EncodeJsonObject(deserializedObject.AccountInfo, isShorten));
				}
				deserializedDictionary.Add("CardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.CardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				deserializedDictionary.Add("FriendInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.FriendInfo>(deserializedObject.FriendInfos, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				deserializedDictionary.Add("FriendReqCount", deserializedObject.FriendReqCount.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ItemInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.ItemInfos, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
				deserializedDictionary.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardDeckInfo>(deserializedObject.CardDeckInfos, isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));
				deserializedDictionary.Add("EggDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EggData>(deserializedObject.EggDatas, isShorten, JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject));
				deserializedDictionary.Add("MissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.MissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("EventBuffInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventBuffData>(deserializedObject.EventBuffInfos, isShorten, JsonDeserializer_Shared_DataClass_EventBuffData.EncodeJsonObject));
				if (deserializedObject.EventImageBannerInfo != null) {
					deserializedDictionary.Add("EventImageBannerInfo", JsonDeserializer_Shared_DataClass_EventImageBannerData.EncodeJsonObject(deserializedObject.EventImageBannerInfo, isShorten));
				}
				deserializedDictionary.Add("EventMonsterDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventMonsterData>(deserializedObject.EventMonsterDatas, isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.EncodeJsonObject));
				deserializedDictionary.Add("WebSocketPort", deserializedObject.WebSocketPort.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("CardCollections", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardCollection>(deserializedObject.CardCollections, isShorten, JsonDeserializer_Shared_DataClass_CardCollection.EncodeJsonObject));
				if (deserializedObject.OptionData != null) {
					deserializedDictionary.Add("OptionData", JsonDeserializer_Shared_DataClass_OptionData.EncodeJsonObject(deserializedObject.OptionData, isShorten));
				}
				if (deserializedObject.CBTNickname != null) {
					deserializedDictionary.Add("CBTNickname", deserializedObject.CBTNickname);
				}
				deserializedDictionary.Add("ShopFlag", deserializedObject.ShopFlag.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("TutorialClearDataArray", BaseJsonDeserializer.EncodeArray<Shared.DataClass.TutorialClearData>(deserializedObject.TutorialClearDataArray, isShorten, JsonDeserializer_Shared_DataClass_TutorialClearData.EncodeJsonObject));
				deserializedDictionary.Add("BattleExist", deserializedObject.BattleExist.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.BattleHostInfo != null) {
					deserializedDictionary.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				// Primitive arrays again skip the converter and the flag.
				deserializedDictionary.Add("AvatarSkins", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.AvatarSkins));
				deserializedDictionary.Add("TokenItemNumber", deserializedObject.TokenItemNumber.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("SeasonId", deserializedObject.SeasonId.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("MissionEventId", deserializedObject.MissionEventId.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("BoosterInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.BoosterInfo>(deserializedObject.BoosterInfos, isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject));
				deserializedDictionary.Add("EggAccelCount", deserializedObject.EggAccelCount.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("EpisodeCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.EpisodeCard));
				deserializedDictionary.Add("SeasonCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SeasonCard));
				deserializedDictionary.Add("PointPlusCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PointPlusCard));
				deserializedDictionary.Add("PointCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PointCard));
				deserializedDictionary.Add("NoticeIngameList", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.NoticeIngameList));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("SwapNumberDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.SwapNumberData>(deserializedObject.SwapNumberDatas, isShorten, JsonDeserializer_Shared_DataClass_SwapNumberData.EncodeJsonObject));
				// ServicePath and the fields after it use their full names, mirroring
				// GetConvertDictionary(false).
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
				// Uses the full "UpdatedMissionInfos" key, which is distinct from "MissionInfos"
				// above, so both lists can appear together.
				deserializedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			}
			// The caller owns the returned dictionary, which holds strings, nested dictionaries
			// and EncodeArray results for MiniJSON to serialize.
			return deserializedDictionary;
		}
	}
}
