/*
 * Converts an ExpRewardUserCardInfo to and from JSON through MiniJSON, and serves as the element
 * converter for BattleReward's DeckCardInfos list. Its nested CardInfo goes through the
 * UserCardInfo converter in both directions. BonusGainExp is read as a long and written as an
 * invariant-culture string.
 */
using Shared.DataClass;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out ExpRewardUserCardInfo deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An object with no keys is treated like a failed parse and returns false with a
			// default-constructed instance.
			if(d == null || d.Count == 0) {
				deserializedObject = new ExpRewardUserCardInfo();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out ExpRewardUserCardInfo deserializedObject, bool isShorten = true)
		{
			// This overload returns true for any dictionary, even one lacking CardInfo or
			// BonusGainExp. isShorten matters only to the UserCardInfo parser, since both branches
			// read the same keys.
			deserializedObject = new ExpRewardUserCardInfo();


			if(isShorten) {
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.BonusGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainExp");
			} else {
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.BonusGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainExp");
			}
			return true;
		}
		
		public static string EncodeJsonString(ExpRewardUserCardInfo deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(ExpRewardUserCardInfo deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			if(deserializedObject == null) return d;
			if(isShorten) {
				// A null CardInfo is omitted rather than written as null, and a BonusGainExp of
				// 250 is stored as the string "250".
				if(deserializedObject.CardInfo != null) d.Add("CardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				d.Add("BonusGainExp", deserializedObject.BonusGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				if(deserializedObject.CardInfo != null) d.Add("CardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				d.Add("BonusGainExp", deserializedObject.BonusGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
