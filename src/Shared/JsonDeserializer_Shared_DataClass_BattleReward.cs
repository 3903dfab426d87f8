/*
 * Maps a BattleReward to and from MiniJSON dictionaries. Parsing fills a new instance field by
 * field: plain values go through BaseJsonDeserializer.ParseValue, the LevelUpInfo and Sp objects
 * through ParseClass, and the three lists through ParseArray, with each nested type handed to its
 * own converter class. Encoding walks the same fields in the same order. It writes the numbers and
 * the Mvp flag as invariant-culture strings and nests the dictionaries and arrays built by the
 * matching converters. The isShorten flag chooses between two branches that use identical keys,
 * and it is passed on to every nested converter.
 */
using Shared.DataClass;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleReward
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// A fresh empty map is returned on each call, and neither value of isPropertyToShorten
			// adds an entry, so callers get no key translations for BattleReward.
			Dictionary<string, string> dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out BattleReward deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Any deserialized value that is not an IDictionary, such as an array, a scalar or
			// null, becomes null through the as-cast. That case, or an object with no keys,
			// returns false with a default-constructed BattleReward, so the out parameter is
			// assigned on every path.
			if(d == null || d.Count == 0) {
				deserializedObject = new BattleReward();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BattleReward deserializedObject, bool isShorten = true)
		{
			// The instance is created before any key is read. Each field takes whatever
			// ParseValue, ParseClass or ParseArray return for its key, present or not. The method
			// returns true whether or not any expected key was found.
			deserializedObject = new BattleReward();


			// Keys match the property names exactly in both branches, so the flag changes nothing
			// at this level. It only reaches the LevelUpInfo, card, item and Sp converters.
			if(isShorten) {
				deserializedObject.Mvp = BaseJsonDeserializer.ParseValue<bool>(d, "Mvp");
				deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "Exp");
				deserializedObject.BaseGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BaseGainExp");
				deserializedObject.BonusGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainExp");
				// Nested objects are decoded by passing the matching converter's dictionary
				// overload as a delegate, and ParseClass receives isShorten so the child converter
				// gets the same flag.
				deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<LevelUpInfo>(d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject);
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.BaseGainMoney = BaseJsonDeserializer.ParseValue<long>(d, "BaseGainMoney");
				deserializedObject.BonusGainMoney = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainMoney");
				// Lists are parsed with the element type's converter. RewardCardInfos uses
				// UserCardInfo, while DeckCardInfos uses ExpRewardUserCardInfo, which wraps a
				// UserCardInfo plus its own BonusGainExp.
				deserializedObject.RewardCardInfos = BaseJsonDeserializer.ParseArray<UserCardInfo>(d, "RewardCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.RewardItemDatas = BaseJsonDeserializer.ParseArray<RewardItemData>(d, "RewardItemDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.DeckCardInfos = BaseJsonDeserializer.ParseArray<ExpRewardUserCardInfo>(d, "DeckCardInfos", isShorten, JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo.ParseJsonObject);
				deserializedObject.Sp = BaseJsonDeserializer.ParseClass<TimeStatInfo>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
				deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>(d, "EventPoint");
				deserializedObject.GainEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "GainEventPoint");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<long>(d, "Fp");
				deserializedObject.GainFp = BaseJsonDeserializer.ParseValue<long>(d, "GainFp");
				deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");
				deserializedObject.GainElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "GainElitePoint");
				// EliteClearTimeMs, EliteClearGrade and EmblemIndex are read as int while the
				// other counters are long, so these three are limited to the int range of up to
				// 2,147,483,647.
				deserializedObject.EliteClearTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "EliteClearTimeMs");
				deserializedObject.EliteClearGrade = BaseJsonDeserializer.ParseValue<int>(d, "EliteClearGrade");
				deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
			} else {
				deserializedObject.Mvp = BaseJsonDeserializer.ParseValue<bool>(d, "Mvp");
				deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "Exp");
				deserializedObject.BaseGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BaseGainExp");
				deserializedObject.BonusGainExp = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainExp");
				deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<LevelUpInfo>(d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject);
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.BaseGainMoney = BaseJsonDeserializer.ParseValue<long>(d, "BaseGainMoney");
				deserializedObject.BonusGainMoney = BaseJsonDeserializer.ParseValue<long>(d, "BonusGainMoney");
				deserializedObject.RewardCardInfos = BaseJsonDeserializer.ParseArray<UserCardInfo>(d, "RewardCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.RewardItemDatas = BaseJsonDeserializer.ParseArray<RewardItemData>(d, "RewardItemDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.DeckCardInfos = BaseJsonDeserializer.ParseArray<ExpRewardUserCardInfo>(d, "DeckCardInfos", isShorten, JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo.ParseJsonObject);
				deserializedObject.Sp = BaseJsonDeserializer.ParseClass<TimeStatInfo>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
				deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>(d, "EventPoint");
				deserializedObject.GainEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "GainEventPoint");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<long>(d, "Fp");
				deserializedObject.GainFp = BaseJsonDeserializer.ParseValue<long>(d, "GainFp");
				deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");
				deserializedObject.GainElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "GainElitePoint");
				deserializedObject.EliteClearTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "EliteClearTimeMs");
				deserializedObject.EliteClearGrade = BaseJsonDeserializer.ParseValue<int>(d, "EliteClearGrade");
				deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
			}
			return true;
		}
		
		public static string EncodeJsonString(BattleReward deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(BattleReward deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			// A null reward encodes as an empty dictionary, which serializes to "{}". The string
			// overload of ParseJsonObject refuses that text with false.
			if(deserializedObject == null) return d;
			if(isShorten) {
				// Values are stored as strings formatted with the invariant culture. For example,
				// Mvp becomes "True", and an Exp of 12345 becomes "12345" with no group separators
				// on any machine locale. MiniJSON therefore writes them as JSON strings, not as
				// JSON numbers or booleans.
				d.Add("Mvp", deserializedObject.Mvp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Exp", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseGainExp", deserializedObject.BaseGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BonusGainExp", deserializedObject.BonusGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// A null nested object is left out entirely rather than written as null, so its
				// key is absent from the output.
				if(deserializedObject.LevelUpInfo != null) d.Add("LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject(deserializedObject.LevelUpInfo, isShorten));
				d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseGainMoney", deserializedObject.BaseGainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BonusGainMoney", deserializedObject.BonusGainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Unlike the nested objects, the list keys have no null check, so the result of
				// EncodeArray is stored under its key in every case.
				d.Add("RewardCardInfos", BaseJsonDeserializer.EncodeArray<UserCardInfo>(deserializedObject.RewardCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				d.Add("RewardItemDatas", BaseJsonDeserializer.EncodeArray<RewardItemData>(deserializedObject.RewardItemDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));
				d.Add("DeckCardInfos", BaseJsonDeserializer.EncodeArray<ExpRewardUserCardInfo>(deserializedObject.DeckCardInfos, isShorten, JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo.EncodeJsonObject));
				if(deserializedObject.Sp != null) d.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten));
				// Dictionary.Add throws on a duplicate key, so each key may appear only once per
				// branch. Adding a field means adding it to both branches here and to both
				// branches of the parser.
				d.Add("EventPoint", deserializedObject.EventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainEventPoint", deserializedObject.GainEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainFp", deserializedObject.GainFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainElitePoint", deserializedObject.GainElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EliteClearTimeMs", deserializedObject.EliteClearTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EliteClearGrade", deserializedObject.EliteClearGrade.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				// This branch repeats the branch above key for key, so the two must be kept in
				// step whenever a field changes.
				d.Add("Mvp", deserializedObject.Mvp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Exp", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseGainExp", deserializedObject.BaseGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BonusGainExp", deserializedObject.BonusGainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LevelUpInfo != null) d.Add("LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject(deserializedObject.LevelUpInfo, isShorten));
				d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseGainMoney", deserializedObject.BaseGainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BonusGainMoney", deserializedObject.BonusGainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("RewardCardInfos", BaseJsonDeserializer.EncodeArray<UserCardInfo>(deserializedObject.RewardCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				d.Add("RewardItemDatas", BaseJsonDeserializer.EncodeArray<RewardItemData>(deserializedObject.RewardItemDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));
				d.Add("DeckCardInfos", BaseJsonDeserializer.EncodeArray<ExpRewardUserCardInfo>(deserializedObject.DeckCardInfos, isShorten, JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo.EncodeJsonObject));
				if(deserializedObject.Sp != null) d.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten));
				d.Add("EventPoint", deserializedObject.EventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainEventPoint", deserializedObject.GainEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainFp", deserializedObject.GainFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("GainElitePoint", deserializedObject.GainElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EliteClearTimeMs", deserializedObject.EliteClearTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EliteClearGrade", deserializedObject.EliteClearGrade.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
