/*
 * Converts a BattleDataTransfer to and from JSON through MiniJSON, one fixed key per member. Text
 * enters ParseJsonObject(string), which parses it into a dictionary and hands it to the dictionary
 * overload. That overload fills a new object through BaseJsonDeserializer helpers and passes
 * nested objects and lists to the matching per-type JsonDeserializer classes. Encoding runs the
 * other way: EncodeJsonObject builds a Dictionary<string, object>, again delegating nested types,
 * and EncodeJsonString turns it into text. The isShorten flag is passed into every nested call,
 * though both of its branches here use the same key names.
 */
namespace Shared
{
	using Shared.DataClass;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	
/// <summary>
/// Has no fields; every method is static and works only on its arguments, so the methods may be
/// called in any order.
/// </summary>
public static class JsonDeserializer_Shared_DataClass_BattleDataTransfer
{
  /// <summary>
  /// Returns an empty string; it is built fresh on each call and nothing changes it.
  /// </summary>
  public static string GetServiceName()
  {
    string serviceName = string.Empty;
    return serviceName;
  }
  /// <summary>
  /// Returns a new, empty dictionary whatever isPropertyToShorten is, because neither branch adds
  /// an entry, so a lookup of any property name finds nothing in either mode.
  /// </summary>
  static public Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true){
	    var convDict = new Dictionary<string, string>();
	    if (isPropertyToShorten)
	    {
			
	    }
	    else
	    {
			
	    }
	    // The caller gets its own instance each call, so adding entries to it has no effect here.
	    return convDict;
  }
  /// <summary>
  /// Entry point for JSON text. It returns false with a default-constructed object when the text
  /// does not yield a non-empty JSON object; otherwise it returns the result of the dictionary
  /// overload.
  /// </summary>
  public static bool ParseJsonObject(string jsonString, out Shared.DataClass.BattleDataTransfer deserializedObject, bool isShorten = true)
  {
    // The 'as' cast turns any non-object result into null. Text such as "[1,2]" or "42"
    // deserializes to a list or a number, the cast fails, and the check below rejects it.
    var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
    
    
    // An empty object "{}" is rejected as well, even though it is valid JSON, so by the return
    // value alone a caller cannot tell it apart from text that is not a JSON object.
    if (d == null || d.Count == 0)
    {
        // The out parameter must be assigned on every path, so a fresh default object is handed
        // back instead of null; callers that ignore the false result still get a usable instance.
        deserializedObject = new Shared.DataClass.BattleDataTransfer();
        // This is the only place a false result comes from; the dictionary overload never returns
        // false.
        return false;
    }
    // isShorten is forwarded unchanged, so the same key mode applies to every nested type.
    return ParseJsonObject(d, out deserializedObject, isShorten);
  }
  /// <summary>
  /// Fills a new BattleDataTransfer from an already parsed dictionary and returns true. It does not
  /// reject an empty dictionary itself; that check exists only in the string overload.
  /// </summary>
  public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.BattleDataTransfer deserializedObject, bool isShorten = true)
  {
    // Every member starts from the constructor's defaults, and each helper result below then
    // overwrites its member.
    deserializedObject = new Shared.DataClass.BattleDataTransfer();
    // Both branches read the same keys in the same order, matching GetConvertDictionary being
    // empty in both modes. The flag only matters where it is passed into the nested parsers for
    // BattleData, UserData, EnemyData, the two card lists, PartyDeckInfo, ChallengeMissionData and
    // UserRuleData. Scalars use ParseValue, OpenState uses ParseEnum, and the plain int and string
    // lists use the ParseArray overload that takes no element parser.
    if (isShorten)
    {
	    
	    // DataClass.BattleData BattleData -> BattleData
	    
		deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.BattleData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserBattleDataTransfer] UserData -> UserData
	    
		deserializedObject.UserData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserBattleDataTransfer>(d, "UserData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserBattleDataTransfer e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // DataClass.UserBattleDataTransfer EnemyData -> EnemyData
	    
		deserializedObject.EnemyData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBattleDataTransfer>(d, "EnemyData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserBattleDataTransfer e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] ActiveBattleCard -> ActiveBattleCard
	    
		deserializedObject.ActiveBattleCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "ActiveBattleCard", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserCardDataBattle e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] PassiveBattleCard -> PassiveBattleCard
	    
		deserializedObject.PassiveBattleCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "PassiveBattleCard", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserCardDataBattle e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Boolean Started -> Started
	    
		deserializedObject.Started = BaseJsonDeserializer.ParseValue<bool>(d, "Started");
	    
	    // System.Int32 ReviveCost -> ReviveCost
	    
		deserializedObject.ReviveCost = BaseJsonDeserializer.ParseValue<int>(d, "ReviveCost");
	    
	    // System.Int32 ReviveLeftCount -> ReviveLeftCount
	    
		deserializedObject.ReviveLeftCount = BaseJsonDeserializer.ParseValue<int>(d, "ReviveLeftCount");
	    
	    // System.Collections.Generic.List`1[System.Int32] BoostCard -> BoostCard
	    
		deserializedObject.BoostCard = BaseJsonDeserializer.ParseArray<int>(d, "BoostCard");
	    
	    // Shared.DataClass.OpenState OpenState -> OpenState
	    
		deserializedObject.OpenState = BaseJsonDeserializer.ParseEnum<Shared.DataClass.OpenState>(d, "OpenState");
	    
	    // System.String OpenLoginId -> OpenLoginId
	    
		deserializedObject.OpenLoginId = BaseJsonDeserializer.ParseValue<string>(d, "OpenLoginId");
	    
	    // System.Int64 OpenTimeMs -> OpenTimeMs
	    
		deserializedObject.OpenTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "OpenTimeMs");
	    
	    // System.Int64 WaitTimeMs -> WaitTimeMs
	    
		deserializedObject.WaitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "WaitTimeMs");
	    
	    // System.Int32 CostOpenBp -> CostOpenBp
	    
		deserializedObject.CostOpenBp = BaseJsonDeserializer.ParseValue<int>(d, "CostOpenBp");
	    
	    // Array
	    
		deserializedObject.PartyDeckInfo = BaseJsonDeserializer.ParseArray<Shared.DataClass.WebSocketEliteDeckChange>(d, "PartyDeckInfo", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.WebSocketEliteDeckChange e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Boolean CheckParty -> CheckParty
	    
		deserializedObject.CheckParty = BaseJsonDeserializer.ParseValue<bool>(d, "CheckParty");
	    
	    // System.Collections.Generic.List`1[System.String] AwayUser -> AwayUser
	    
		deserializedObject.AwayUser = BaseJsonDeserializer.ParseArray<string>(d, "AwayUser");
	    
	    // System.Collections.Generic.List`1[System.Int32] BuffNumber -> BuffNumber
	    
		deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<int>(d, "BuffNumber");
	    
	    // DataClass.ChallengeMissionRefineData ChallengeMissionData -> ChallengeMissionData
	    
		deserializedObject.ChallengeMissionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeMissionRefineData>(d, "ChallengeMissionData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.ChallengeMissionRefineData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserChallengeRuleData] UserRuleData -> UserRuleData
	    
		deserializedObject.UserRuleData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "UserRuleData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserChallengeRuleData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
    }
    else
    {
	    
	    // DataClass.BattleData BattleData -> BattleData
	    
		deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.BattleData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserBattleDataTransfer] UserData -> UserData
	    
		deserializedObject.UserData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserBattleDataTransfer>(d, "UserData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserBattleDataTransfer e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // DataClass.UserBattleDataTransfer EnemyData -> EnemyData
	    
		deserializedObject.EnemyData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBattleDataTransfer>(d, "EnemyData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserBattleDataTransfer e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] ActiveBattleCard -> ActiveBattleCard
	    
		deserializedObject.ActiveBattleCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "ActiveBattleCard", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserCardDataBattle e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] PassiveBattleCard -> PassiveBattleCard
	    
		deserializedObject.PassiveBattleCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "PassiveBattleCard", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserCardDataBattle e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Boolean Started -> Started
	    
		deserializedObject.Started = BaseJsonDeserializer.ParseValue<bool>(d, "Started");
	    
	    // System.Int32 ReviveCost -> ReviveCost
	    
		deserializedObject.ReviveCost = BaseJsonDeserializer.ParseValue<int>(d, "ReviveCost");
	    
	    // System.Int32 ReviveLeftCount -> ReviveLeftCount
	    
		deserializedObject.ReviveLeftCount = BaseJsonDeserializer.ParseValue<int>(d, "ReviveLeftCount");
	    
	    // System.Collections.Generic.List`1[System.Int32] BoostCard -> BoostCard
	    
		deserializedObject.BoostCard = BaseJsonDeserializer.ParseArray<int>(d, "BoostCard");
	    
	    // Shared.DataClass.OpenState OpenState -> OpenState
	    
		deserializedObject.OpenState = BaseJsonDeserializer.ParseEnum<Shared.DataClass.OpenState>(d, "OpenState");
	    
	    // System.String OpenLoginId -> OpenLoginId
	    
		deserializedObject.OpenLoginId = BaseJsonDeserializer.ParseValue<string>(d, "OpenLoginId");
	    
	    // System.Int64 OpenTimeMs -> OpenTimeMs
	    
		deserializedObject.OpenTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "OpenTimeMs");
	    
	    // System.Int64 WaitTimeMs -> WaitTimeMs
	    
		deserializedObject.WaitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "WaitTimeMs");
	    
	    // System.Int32 CostOpenBp -> CostOpenBp
	    
		deserializedObject.CostOpenBp = BaseJsonDeserializer.ParseValue<int>(d, "CostOpenBp");
	    
	    // Array
	    
		deserializedObject.PartyDeckInfo = BaseJsonDeserializer.ParseArray<Shared.DataClass.WebSocketEliteDeckChange>(d, "PartyDeckInfo", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.WebSocketEliteDeckChange e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Boolean CheckParty -> CheckParty
	    
		deserializedObject.CheckParty = BaseJsonDeserializer.ParseValue<bool>(d, "CheckParty");
	    
	    // System.Collections.Generic.List`1[System.String] AwayUser -> AwayUser
	    
		deserializedObject.AwayUser = BaseJsonDeserializer.ParseArray<string>(d, "AwayUser");
	    
	    // System.Collections.Generic.List`1[System.Int32] BuffNumber -> BuffNumber
	    
		deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<int>(d, "BuffNumber");
	    
	    // DataClass.ChallengeMissionRefineData ChallengeMissionData -> ChallengeMissionData
	    
		deserializedObject.ChallengeMissionData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeMissionRefineData>(d, "ChallengeMissionData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.ChallengeMissionRefineData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserChallengeRuleData] UserRuleData -> UserRuleData
	    
		deserializedObject.UserRuleData = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "UserRuleData", isShorten, (System.Collections.IDictionary e_d, out Shared.DataClass.UserChallengeRuleData e_o, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject(e_d, out e_o, e_isShorten));
	    
    }
    
    // Reached for any dictionary, so true only means the members were assigned, not that any
    // expected key was present.
    return true;
  }
  /// <summary>
  /// Serializes the result of EncodeJsonObject; a null object gives an empty dictionary and so the
  /// text "{}".
  /// </summary>
  public static string EncodeJsonString(Shared.DataClass.BattleDataTransfer deserializedObject, bool isShorten = true)
  {
    // No MiniJSON options are used, so the text form follows entirely from the value types in the
    // dictionary; this is why the scalars come out as quoted strings.
    return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
  }
  /// <summary>
  /// Builds the key/value form that MiniJSON serializes, the mirror of ParseJsonObject with the
  /// same keys.
  /// </summary>
  public static Dictionary<string,object> EncodeJsonObject(Shared.DataClass.BattleDataTransfer deserializedObject, bool isShorten = true)
  {
	// Dictionary.Add throws on a repeated key, so each member must be added exactly once per
	// branch; a second write for the same key would fail at run time.
	Dictionary<string,object> d = new Dictionary<string, object>();
	// A null object yields an empty dictionary instead of an exception.
	if (deserializedObject == null)
	{
		// This empty dictionary serializes to "{}", which ParseJsonObject(string) then treats as a
		// failure and answers with false.
		return d;
	}
    // As in parsing, both branches write identical keys. Nested class members and OpenLoginId are
    // added only when non-null, so those keys can be absent, while the list members are always
    // added through EncodeArray. Scalars are written as invariant-culture strings: Started true
    // becomes "True", and ReviveCost 1500 becomes "1500" with no group separator in any locale.
    // OpenState is written as its enum name via ToString(), and OpenTimeMs 12345678901234 keeps
    // every digit as "12345678901234".
    if (isShorten)
    {
	    
	    // DataClass.BattleData BattleData -> BattleData
		if (deserializedObject.BattleData != null) {
			// The nested encoder gets the same isShorten, so BattleData's own members use the same
			// key mode; when BattleData is null the key is left out instead of being written as
			// null.
			d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserBattleDataTransfer] UserData -> UserData
		d.Add("UserData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserBattleDataTransfer>(deserializedObject.UserData, isShorten, (Shared.DataClass.UserBattleDataTransfer t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(t, e_isShorten)));
	    
	    // DataClass.UserBattleDataTransfer EnemyData -> EnemyData
		if (deserializedObject.EnemyData != null) {
			// EnemyData is a single UserBattleDataTransfer, encoded with the same per-type encoder
			// that the elements of UserData go through above.
			d.Add("EnemyData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.EnemyData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] ActiveBattleCard -> ActiveBattleCard
		d.Add("ActiveBattleCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.ActiveBattleCard, isShorten, (Shared.DataClass.UserCardDataBattle t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] PassiveBattleCard -> PassiveBattleCard
		d.Add("PassiveBattleCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.PassiveBattleCard, isShorten, (Shared.DataClass.UserCardDataBattle t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Boolean Started -> Started
	    d.Add("Started", deserializedObject.Started.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 ReviveCost -> ReviveCost
	    d.Add("ReviveCost", deserializedObject.ReviveCost.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 ReviveLeftCount -> ReviveLeftCount
	    d.Add("ReviveLeftCount", deserializedObject.ReviveLeftCount.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Collections.Generic.List`1[System.Int32] BoostCard -> BoostCard
		d.Add("BoostCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BoostCard));
	    
	    // Shared.DataClass.OpenState OpenState -> OpenState
	    d.Add("OpenState", deserializedObject.OpenState.ToString());
	    
	    // System.String OpenLoginId -> OpenLoginId
		if(deserializedObject.OpenLoginId != null)
	    d.Add("OpenLoginId", deserializedObject.OpenLoginId);
	    
	    // System.Int64 OpenTimeMs -> OpenTimeMs
	    d.Add("OpenTimeMs", deserializedObject.OpenTimeMs.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int64 WaitTimeMs -> WaitTimeMs
	    d.Add("WaitTimeMs", deserializedObject.WaitTimeMs.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 CostOpenBp -> CostOpenBp
	    d.Add("CostOpenBp", deserializedObject.CostOpenBp.ToString(CultureInfo.InvariantCulture));
	    
	    // Array
		d.Add("PartyDeckInfo", BaseJsonDeserializer.EncodeArray<Shared.DataClass.WebSocketEliteDeckChange>(deserializedObject.PartyDeckInfo, isShorten, (Shared.DataClass.WebSocketEliteDeckChange t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Boolean CheckParty -> CheckParty
	    d.Add("CheckParty", deserializedObject.CheckParty.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Collections.Generic.List`1[System.String] AwayUser -> AwayUser
		d.Add("AwayUser", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.AwayUser));
	    
	    // System.Collections.Generic.List`1[System.Int32] BuffNumber -> BuffNumber
		d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BuffNumber));
	    
	    // DataClass.ChallengeMissionRefineData ChallengeMissionData -> ChallengeMissionData
		if (deserializedObject.ChallengeMissionData != null) {
			// Omitted when null, so after a round trip a null ChallengeMissionData leaves the key
			// missing, and parsing then depends on how ParseClass treats an absent key.
			d.Add("ChallengeMissionData", JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.EncodeJsonObject(deserializedObject.ChallengeMissionData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserChallengeRuleData] UserRuleData -> UserRuleData
		d.Add("UserRuleData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.UserRuleData, isShorten, (Shared.DataClass.UserChallengeRuleData t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject(t, e_isShorten)));
	    
    }
    else
    {
	    
	    // DataClass.BattleData BattleData -> BattleData
		if (deserializedObject.BattleData != null) {
			// Same as the shortened branch: the key is omitted when BattleData is null, and the
			// flag is passed down unchanged, here as false.
			d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserBattleDataTransfer] UserData -> UserData
		d.Add("UserData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserBattleDataTransfer>(deserializedObject.UserData, isShorten, (Shared.DataClass.UserBattleDataTransfer t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(t, e_isShorten)));
	    
	    // DataClass.UserBattleDataTransfer EnemyData -> EnemyData
		if (deserializedObject.EnemyData != null) {
			// EnemyData is encoded only when present; false is forwarded, so its members use the
			// unshortened mode.
			d.Add("EnemyData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.EnemyData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] ActiveBattleCard -> ActiveBattleCard
		d.Add("ActiveBattleCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.ActiveBattleCard, isShorten, (Shared.DataClass.UserCardDataBattle t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserCardDataBattle] PassiveBattleCard -> PassiveBattleCard
		d.Add("PassiveBattleCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.PassiveBattleCard, isShorten, (Shared.DataClass.UserCardDataBattle t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Boolean Started -> Started
	    d.Add("Started", deserializedObject.Started.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 ReviveCost -> ReviveCost
	    d.Add("ReviveCost", deserializedObject.ReviveCost.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 ReviveLeftCount -> ReviveLeftCount
	    d.Add("ReviveLeftCount", deserializedObject.ReviveLeftCount.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Collections.Generic.List`1[System.Int32] BoostCard -> BoostCard
		d.Add("BoostCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BoostCard));
	    
	    // Shared.DataClass.OpenState OpenState -> OpenState
	    d.Add("OpenState", deserializedObject.OpenState.ToString());
	    
	    // System.String OpenLoginId -> OpenLoginId
		if(deserializedObject.OpenLoginId != null)
	    d.Add("OpenLoginId", deserializedObject.OpenLoginId);
	    
	    // System.Int64 OpenTimeMs -> OpenTimeMs
	    d.Add("OpenTimeMs", deserializedObject.OpenTimeMs.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int64 WaitTimeMs -> WaitTimeMs
	    d.Add("WaitTimeMs", deserializedObject.WaitTimeMs.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Int32 CostOpenBp -> CostOpenBp
	    d.Add("CostOpenBp", deserializedObject.CostOpenBp.ToString(CultureInfo.InvariantCulture));
	    
	    // Array
		d.Add("PartyDeckInfo", BaseJsonDeserializer.EncodeArray<Shared.DataClass.WebSocketEliteDeckChange>(deserializedObject.PartyDeckInfo, isShorten, (Shared.DataClass.WebSocketEliteDeckChange t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.EncodeJsonObject(t, e_isShorten)));
	    
	    // System.Boolean CheckParty -> CheckParty
	    d.Add("CheckParty", deserializedObject.CheckParty.ToString(CultureInfo.InvariantCulture));
	    
	    // System.Collections.Generic.List`1[System.String] AwayUser -> AwayUser
		d.Add("AwayUser", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.AwayUser));
	    
	    // System.Collections.Generic.List`1[System.Int32] BuffNumber -> BuffNumber
		d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BuffNumber));
	    
	    // DataClass.ChallengeMissionRefineData ChallengeMissionData -> ChallengeMissionData
		if (deserializedObject.ChallengeMissionData != null) {
			// ChallengeMissionData is skipped when null, as in the other branch.
			d.Add("ChallengeMissionData", JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.EncodeJsonObject(deserializedObject.ChallengeMissionData, isShorten));
		}
	    
	    // System.Collections.Generic.List`1[Shared.DataClass.UserChallengeRuleData] UserRuleData -> UserRuleData
		d.Add("UserRuleData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.UserRuleData, isShorten, (Shared.DataClass.UserChallengeRuleData t, bool e_isShorten) => JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject(t, e_isShorten)));
	    
    }
   // A new dictionary per call, owned by the caller, holding only the keys added above.
   return d;
  }
}
}
