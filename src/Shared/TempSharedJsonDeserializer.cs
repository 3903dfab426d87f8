/*
 * Converts four shared data classes between typed objects and the string-keyed dictionaries that
 * MiniJSON reads and writes: a user's area-map state, adventure data holding a list of
 * sub-entries, those sub-entries themselves, and warp tile pairs. Each static class has a string
 * entry point that runs MiniJSON and hands the resulting dictionary to a dictionary overload. It
 * also has an encode path that builds a dictionary and serializes it. Nested types are handled by
 * passing the matching converter's ParseJsonObject or EncodeJsonObject to BaseJsonDeserializer, so
 * the adventure converter calls into the sub-entry converter defined below it. The isShorten flag
 * is passed unchanged into each nested converter call.
 */
namespace Shared
{
	/// <summary>
	/// Reads and writes UserAreaMapData, which carries zone position, progress counters, rewards
	/// and several nested objects and arrays.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_UserAreaMapData
	{
		/// <summary>
		/// Returns an empty string, so no service name is tied to this type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Both flag branches leave the dictionary empty, so callers get no key-conversion pairs
		/// whichever value they pass.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
			{
			}
			else
			{
			}
			return dictionary;
		}
		
		/// <summary>
		/// Entry point for raw JSON text: it parses with MiniJSON and, when the result is a
		/// non-empty object, delegates to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserAreaMapData deserializedObject, bool isShorten = true)
		{
			var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// The `as` cast yields null when the JSON root is not an object. For example, "[1,2]"
			// becomes a list and is rejected, and "{}" is rejected because its Count is 0. Both
			// cases return false.
			if(dataDictionary == null || dataDictionary.Count == 0)
			{
				// The out value is still a fresh default instance on failure, so callers that
				// ignore the return value never receive null.
				deserializedObject = new Shared.DataClass.UserAreaMapData();
				return false;
			}
			else
			{
				return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
			}
		}
		
		/// <summary>
		/// Builds a new instance and fills every property from the dictionary. It returns true
		/// whatever keys are present, so how a missing or mistyped key is treated is decided
		/// entirely inside BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.UserAreaMapData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.UserAreaMapData();
			// Both branches read the same keys in the same order. The flag's only effect is what
			// gets passed on to the nested LevelUpInfo, UserCardInfo, RewardItemData and
			// DailyZoneEnterCountInfo parsers.
			if(isShorten)
			{
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>(d, "EventKey");
				// The enum goes through its own helper because the encoder writes it as a name
				// string rather than a number.
				deserializedObject.EventType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>(d, "EventType");
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.EventZoneId = BaseJsonDeserializer.ParseValue<int>(d, "EventZoneId");
				deserializedObject.CellEventZoneId = BaseJsonDeserializer.ParseValue<int>(d, "CellEventZoneId");
				deserializedObject.CellX = BaseJsonDeserializer.ParseValue<int>(d, "CellX");
				deserializedObject.CellY = BaseJsonDeserializer.ParseValue<int>(d, "CellY");
				deserializedObject.MoveCount = BaseJsonDeserializer.ParseValue<int>(d, "MoveCount");
				deserializedObject.Completed = BaseJsonDeserializer.ParseValue<bool>(d, "Completed");
				// Integer arrays use the converter-less ParseArray overload, since their elements
				// need no nested parser.
				deserializedObject.ActiveTriggerEvents = BaseJsonDeserializer.ParseArray<int>(d, "ActiveTriggerEvents");
				deserializedObject.GainExp = BaseJsonDeserializer.ParseValue<long>(d, "GainExp");
				deserializedObject.GainEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "GainEventPoint");
				deserializedObject.GainMoney = BaseJsonDeserializer.ParseValue<long>(d, "GainMoney");
				deserializedObject.BossCleared = BaseJsonDeserializer.ParseValue<bool>(d, "BossCleared");
				deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "Exp");
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>(d, "EventPoint");
				// Nested objects are parsed by handing ParseClass the LevelUpInfo converter's
				// dictionary overload, which receives the same isShorten value.
				deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.LevelUpInfo>(d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject);
				deserializedObject.ClearExp = BaseJsonDeserializer.ParseValue<long>(d, "ClearExp");
				deserializedObject.ClearEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "ClearEventPoint");
				deserializedObject.ClearMoney = BaseJsonDeserializer.ParseValue<long>(d, "ClearMoney");
				deserializedObject.ClearBonusExp = BaseJsonDeserializer.ParseValue<long>(d, "ClearBonusExp");
				deserializedObject.ClearBonusMoney = BaseJsonDeserializer.ParseValue<long>(d, "ClearBonusMoney");
				// Array elements that are objects are each parsed by the element type's own
				// ParseJsonObject, supplied as a delegate together with the flag.
				deserializedObject.ClearCardData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "ClearCardData", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ClearItemData = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardItemData>(d, "ClearItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.DailyCountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.DailyZoneEnterCountInfo>(d, "DailyCountInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject);
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");
				deserializedObject.PostLevel = BaseJsonDeserializer.ParseValue<int>(d, "PostLevel");
			}
			else
			{
				// Mirrors the shortened branch key for key, so a property added to one branch must
				// be added to the other as well.
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>(d, "EventKey");
				deserializedObject.EventType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>(d, "EventType");
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.EventZoneId = BaseJsonDeserializer.ParseValue<int>(d, "EventZoneId");
				deserializedObject.CellEventZoneId = BaseJsonDeserializer.ParseValue<int>(d, "CellEventZoneId");
				deserializedObject.CellX = BaseJsonDeserializer.ParseValue<int>(d, "CellX");
				deserializedObject.CellY = BaseJsonDeserializer.ParseValue<int>(d, "CellY");
				deserializedObject.MoveCount = BaseJsonDeserializer.ParseValue<int>(d, "MoveCount");
				deserializedObject.Completed = BaseJsonDeserializer.ParseValue<bool>(d, "Completed");
				deserializedObject.ActiveTriggerEvents = BaseJsonDeserializer.ParseArray<int>(d, "ActiveTriggerEvents");
				deserializedObject.GainExp = BaseJsonDeserializer.ParseValue<long>(d, "GainExp");
				deserializedObject.GainEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "GainEventPoint");
				deserializedObject.GainMoney = BaseJsonDeserializer.ParseValue<long>(d, "GainMoney");
				deserializedObject.BossCleared = BaseJsonDeserializer.ParseValue<bool>(d, "BossCleared");
				deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "Exp");
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>(d, "EventPoint");
				deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.LevelUpInfo>(d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject);
				deserializedObject.ClearExp = BaseJsonDeserializer.ParseValue<long>(d, "ClearExp");
				deserializedObject.ClearEventPoint = BaseJsonDeserializer.ParseValue<long>(d, "ClearEventPoint");
				deserializedObject.ClearMoney = BaseJsonDeserializer.ParseValue<long>(d, "ClearMoney");
				deserializedObject.ClearBonusExp = BaseJsonDeserializer.ParseValue<long>(d, "ClearBonusExp");
				deserializedObject.ClearBonusMoney = BaseJsonDeserializer.ParseValue<long>(d, "ClearBonusMoney");
				deserializedObject.ClearCardData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "ClearCardData", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ClearItemData = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardItemData>(d, "ClearItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.DailyCountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.DailyZoneEnterCountInfo>(d, "DailyCountInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject);
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");
				deserializedObject.PostLevel = BaseJsonDeserializer.ParseValue<int>(d, "PostLevel");
			}
			return true;
		}

		/// <summary>
		/// Serializes the dictionary produced by EncodeJsonObject. For a null object this yields
		/// "{}", which the string parser above rejects with false.
		/// </summary>
		public static string EncodeJsonString(Shared.DataClass.UserAreaMapData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Produces a string-keyed dictionary ready for MiniJSON. Scalar values are stored as
		/// strings rather than JSON numbers or booleans, while nested objects and arrays stay as
		/// structured values.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserAreaMapData deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null input gives an empty dictionary rather than an exception, and every caller of
			// this method, including the nested encoders, relies on that.
			if(deserializedObject == null)
			{
				return dictionary;
			}
			if(isShorten)
			{
				// Invariant culture keeps the text of numbers independent of the current thread
				// culture, for example in the negative sign it uses. A ZoneNumber of -3 always
				// becomes "-3".
				dictionary.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// EventKey is left out when null instead of being written as a null value, so the
				// key can be absent from the output.
				if(null != deserializedObject.EventKey)
				{
					dictionary.Add("EventKey", deserializedObject.EventKey);
				}
				// Enum ToString writes the member name. A value that matches no defined member is
				// written as its digits instead.
				dictionary.Add("EventType", deserializedObject.EventType.ToString());
				dictionary.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("EventZoneId", deserializedObject.EventZoneId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellEventZoneId", deserializedObject.CellEventZoneId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellX", deserializedObject.CellX.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellY", deserializedObject.CellY.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("MoveCount", deserializedObject.MoveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Boolean ToString yields the capitalized strings "True" or "False", not JSON
				// true/false literals.
				dictionary.Add("Completed", deserializedObject.Completed.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// The integer array is handed to EncodeArray without an element encoder, matching
				// the converter-less ParseArray used when reading.
				dictionary.Add("ActiveTriggerEvents", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveTriggerEvents));
				dictionary.Add("GainExp", deserializedObject.GainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("GainEventPoint", deserializedObject.GainEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("GainMoney", deserializedObject.GainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("BossCleared", deserializedObject.BossCleared.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Exp", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("EventPoint", deserializedObject.EventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// The nested LevelUpInfo is written only when present; a null reference leaves the
				// key out altogether.
				if(null != deserializedObject.LevelUpInfo)
				{
					dictionary.Add("LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject(deserializedObject.LevelUpInfo, isShorten));
				}
				dictionary.Add("ClearExp", deserializedObject.ClearExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearEventPoint", deserializedObject.ClearEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearMoney", deserializedObject.ClearMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearBonusExp", deserializedObject.ClearBonusExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearBonusMoney", deserializedObject.ClearBonusMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Card and item arrays are always added, and each element is encoded by its own
				// type's EncodeJsonObject with the same flag. How a null array is represented is
				// left to EncodeArray.
				dictionary.Add("ClearCardData", BaseJsonDeserializer.EncodeArray(deserializedObject.ClearCardData, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				dictionary.Add("ClearItemData", BaseJsonDeserializer.EncodeArray(deserializedObject.ClearItemData, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));
				// DailyCountInfo follows the same rule as LevelUpInfo: it is omitted when null,
				// and otherwise encoded by its own converter.
				if(null != deserializedObject.DailyCountInfo)
				{
					dictionary.Add("DailyCountInfo", JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject(deserializedObject.DailyCountInfo, isShorten));
				}
				// Long values such as LimitTimeMs are stored as full decimal strings, so values
				// beyond the double range's exact integers are not rounded by JSON number
				// handling.
				dictionary.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("PrevLevel", deserializedObject.PrevLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("PostLevel", deserializedObject.PostLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Identical to the shortened branch above. Dictionary.Add throws on a repeated
				// key, so each key must appear exactly once per branch.
				dictionary.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(null != deserializedObject.EventKey)
				{
					dictionary.Add("EventKey", deserializedObject.EventKey);
				}
				dictionary.Add("EventType", deserializedObject.EventType.ToString());
				dictionary.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("EventZoneId", deserializedObject.EventZoneId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellEventZoneId", deserializedObject.CellEventZoneId.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellX", deserializedObject.CellX.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("CellY", deserializedObject.CellY.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("MoveCount", deserializedObject.MoveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Completed", deserializedObject.Completed.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ActiveTriggerEvents", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveTriggerEvents));
				dictionary.Add("GainExp", deserializedObject.GainExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("GainEventPoint", deserializedObject.GainEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("GainMoney", deserializedObject.GainMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("BossCleared", deserializedObject.BossCleared.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Exp", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("EventPoint", deserializedObject.EventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(null != deserializedObject.LevelUpInfo)
				{
					dictionary.Add("LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject(deserializedObject.LevelUpInfo, isShorten));
				}
				dictionary.Add("ClearExp", deserializedObject.ClearExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearEventPoint", deserializedObject.ClearEventPoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearMoney", deserializedObject.ClearMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearBonusExp", deserializedObject.ClearBonusExp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearBonusMoney", deserializedObject.ClearBonusMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ClearCardData", BaseJsonDeserializer.EncodeArray(deserializedObject.ClearCardData, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				dictionary.Add("ClearItemData", BaseJsonDeserializer.EncodeArray(deserializedObject.ClearItemData, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));
				if(null != deserializedObject.DailyCountInfo)
				{
					dictionary.Add("DailyCountInfo", JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject(deserializedObject.DailyCountInfo, isShorten));
				}
				dictionary.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("PrevLevel", deserializedObject.PrevLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("PostLevel", deserializedObject.PostLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return dictionary;
		}

	}
}

namespace Shared
{
	/// <summary>
	/// Reads and writes UserAdventureData, whose only content is the SubDatas array of
	/// UserAdventureDataSub entries.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_UserAdventureData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// As with the other converters, both branches return an empty conversion dictionary.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
			{
			}
			else
			{
			}
			return dictionary;
		}
		
		/// <summary>
		/// Same contract as the area-map string parser. It returns false with a default instance
		/// when the JSON root is not an object or is an empty object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserAdventureData deserializedObject, bool isShorten = true)
		{
			var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(dataDictionary == null || dataDictionary.Count == 0)
			{
				deserializedObject = new Shared.DataClass.UserAdventureData();
				return false;
			}
			else
			{
				return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
			}
		}
		
		/// <summary>
		/// Fills SubDatas through the sub-entry converter declared in the next class and always
		/// returns true.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.UserAdventureData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.UserAdventureData();
			if(isShorten)
			{
				// Each array element is parsed by
				// JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject, with
				// this call's isShorten value passed down.
				deserializedObject.SubDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserAdventureDataSub>(d, "SubDatas", isShorten, JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject);
			}
			else
			{
				deserializedObject.SubDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserAdventureDataSub>(d, "SubDatas", isShorten, JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject);
			}
			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.UserAdventureData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Encodes the SubDatas array through the sub-entry encoder. A null UserAdventureData gives
		/// an empty dictionary.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserAdventureData deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
			{
				return dictionary;
			}
			if(isShorten)
			{
				// SubDatas is added unconditionally, so the key is present even when the array is
				// empty.
				dictionary.Add("SubDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.SubDatas, isShorten, JsonDeserializer_Shared_DataClass_UserAdventureDataSub.EncodeJsonObject));
			}
			else
			{
				dictionary.Add("SubDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.SubDatas, isShorten, JsonDeserializer_Shared_DataClass_UserAdventureDataSub.EncodeJsonObject));
			}
			return dictionary;
		}

	}
}

namespace Shared
{
	/// <summary>
	/// Reads and writes one UserAdventureDataSub, which holds three integers: ZoneNumber, ZoneIndex
	/// and NewIndex.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_UserAdventureDataSub
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static System.Collections.Generic.Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
			{
			}
			else
			{
			}
			return dictionary;
		}
		
		/// <summary>
		/// String entry point used the same way as the others; the parent converter instead calls
		/// the dictionary overload directly for each array element.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserAdventureDataSub deserializedObject, bool isShorten = true)
		{
			var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(dataDictionary == null || dataDictionary.Count == 0)
			{
				deserializedObject = new Shared.DataClass.UserAdventureDataSub();
				return false;
			}
			else
			{
				return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
			}
		}
		
		/// <summary>
		/// Reads the three integer keys and always returns true. A fresh instance is created first,
		/// so fields whose keys are absent keep whatever value BaseJsonDeserializer returns for a
		/// missing key.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.UserAdventureDataSub deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.UserAdventureDataSub();
			if(isShorten)
			{
				// Both branches read the same three keys, since this type has no nested converters
				// for the flag to reach.
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.ZoneIndex = BaseJsonDeserializer.ParseValue<int>(d, "ZoneIndex");
				deserializedObject.NewIndex = BaseJsonDeserializer.ParseValue<int>(d, "NewIndex");
			}
			else
			{
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.ZoneIndex = BaseJsonDeserializer.ParseValue<int>(d, "ZoneIndex");
				deserializedObject.NewIndex = BaseJsonDeserializer.ParseValue<int>(d, "NewIndex");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.UserAdventureDataSub deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Called by the parent's EncodeArray for each element. A null element therefore encodes as
		/// an empty dictionary rather than throwing.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserAdventureDataSub deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
			{
				return dictionary;
			}
			if(isShorten)
			{
				// Each integer is written as an invariant-culture string. For example, ZoneNumber
				// 2, ZoneIndex 5 and NewIndex 0 become "2", "5" and "0".
				dictionary.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ZoneIndex", deserializedObject.ZoneIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("NewIndex", deserializedObject.NewIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				dictionary.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ZoneIndex", deserializedObject.ZoneIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("NewIndex", deserializedObject.NewIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return dictionary;
		}

	}
}

namespace Shared
{
	/// <summary>
	/// Reads and writes AdventureWarpData, a pair of integer tile indexes marking a warp's start
	/// and end.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_AdventureWarpData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns an empty conversion dictionary for either flag value.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
			{
			}
			else
			{
			}
			return dictionary;
		}
		
		/// <summary>
		/// Returns false with a default instance for a non-object or empty JSON root, and otherwise
		/// delegates to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureWarpData deserializedObject, bool isShorten = true)
		{
			var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(dataDictionary == null || dataDictionary.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureWarpData();
				return false;
			}
			else
			{
				return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
			}
		}
		
		/// <summary>
		/// Reads both tile indexes and returns true whether or not the keys were present.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.AdventureWarpData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.AdventureWarpData();
			if(isShorten)
			{
				// The two branches are identical, and this type has no nested converter that could
				// use isShorten.
				deserializedObject.WarpStartTileIndex = BaseJsonDeserializer.ParseValue<int>(d, "WarpStartTileIndex");
				deserializedObject.WarpEndTileIndex = BaseJsonDeserializer.ParseValue<int>(d, "WarpEndTileIndex");
			}
			else
			{
				deserializedObject.WarpStartTileIndex = BaseJsonDeserializer.ParseValue<int>(d, "WarpStartTileIndex");
				deserializedObject.WarpEndTileIndex = BaseJsonDeserializer.ParseValue<int>(d, "WarpEndTileIndex");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.AdventureWarpData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null input yields an empty dictionary. Otherwise both indexes are always written, even
		/// when they are zero.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureWarpData deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
			{
				return dictionary;
			}
			if(isShorten)
			{
				// Indexes are stored as invariant-culture strings. A start tile of 14 and an end
				// tile of 27 become "14" and "27".
				dictionary.Add("WarpStartTileIndex", deserializedObject.WarpStartTileIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("WarpEndTileIndex", deserializedObject.WarpEndTileIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				dictionary.Add("WarpStartTileIndex", deserializedObject.WarpStartTileIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("WarpEndTileIndex", deserializedObject.WarpEndTileIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return dictionary;
		}

	}
}
