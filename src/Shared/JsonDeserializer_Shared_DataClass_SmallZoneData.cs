/*
 * Converts SmallZoneData records to and from JSON, using MiniJSON and the BaseJsonDeserializer
 * helpers. When reading, JSON text goes through MiniJSON.Json.Deserialize into an IDictionary. The
 * dictionary overload then creates a fresh SmallZoneData and fills each field from the key with
 * the same name. Writing runs the other way: EncodeJsonObject builds a Dictionary<string, object>
 * with one entry per field, and EncodeJsonString passes it to MiniJSON.Json.Serialize. The shorten
 * flag picks one of two branches in each direction, but both branches use the same full key names,
 * and GetConvertDictionary supplies no key mapping. The class is static and keeps no state, so its
 * calls need no particular order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// SmallZoneData ( 기본 Key 값 단축 우후후 )
	/// source : csv로 작성됨
	/// 세부이름 : 27_DB_월드존_작은지역_월드존에있는작은지역들.csv
    /// </summary>

	public static class JsonDeserializer_Shared_DataClass_SmallZoneData
    {
		/// <summary>
		/// Returns an empty string on every call.
		/// </summary>
		public static string GetServiceName() { return string.Empty; }

		/// <summary>
		/// Builds a new, empty dictionary on each call, whatever isPropertyToShorten is set to,
		/// because the shortening branch adds no entries. Callers therefore get no property-to-key
		/// renames for this type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true){
			var convert_dic = new Dictionary<string, string>();
			// Nothing is added whether the flag is true or false, so both values give the same
			// empty mapping.
			if(isPropertyToShorten) {
				// csv일 경우 nothing!
			}

			// The dictionary is newly allocated on each call, so a caller that adds to it does not
			// affect later calls.
			return convert_dic;
		}

		/// <summary>
		/// Entry point for raw JSON text. If the text does not yield a non-empty JSON object, it
		/// returns false with a default-constructed SmallZoneData. Otherwise it returns the result
		/// of the dictionary overload, which is true.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out SmallZoneData deserializedObject, bool isShorten = true)
		{
			// The as-cast yields null when the top-level JSON value is an array, string, number or
			// anything else that is not an object. Such input falls into the failure branch below
			// instead of throwing an invalid-cast exception.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// An empty object such as {} is handled like unparseable text: Count is 0, so no field
			// is read and the method reports failure.
			if( d == null || d.Count == 0 )
			{
				// The out parameter must be assigned on every path, so even the failure case
				// returns a new SmallZoneData rather than null. Callers must check the return
				// value; testing the object for null will not reveal a failure.
				deserializedObject = new SmallZoneData();
				return false;
			}

			// Passes the shorten flag unchanged to the dictionary overload, which does all of the
			// field reading.
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		/// <summary>
		/// Fills a new SmallZoneData from an already-parsed dictionary, reading each field by a key
		/// that is exactly the property name. ParseValue, ParseArray and ParseEnum in
		/// BaseJsonDeserializer convert the individual values. This method adds no checks of its
		/// own and returns true on every path.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out SmallZoneData deserializedObject, bool isShorten = true)
		{
			// The out parameter is always a new instance, so no values carry over from an earlier
			// parse.
			deserializedObject = new SmallZoneData();


			// Both branches below read the same keys in the same order, so isShorten makes no
			// difference to the result. A change to one branch must be copied to the other, and to
			// the matching branches of EncodeJsonObject, or reading and writing fall out of step.
			if(isShorten)
			{
				// Scalar integers are read with ParseValue<int> and text with ParseValue<string>.
				// Each key string here must match the key that EncodeJsonObject writes, or the
				// field is not restored after a round trip.
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.ZoneName = BaseJsonDeserializer.ParseValue<string>(d, "ZoneName");
				deserializedObject.ZoneSubType = BaseJsonDeserializer.ParseValue<int>(d, "ZoneSubType");
				deserializedObject.AlwaysVisible = BaseJsonDeserializer.ParseValue<int>(d, "AlwaysVisible");
				deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<int>(d, "LimitLevel");
				deserializedObject.AvatarType = BaseJsonDeserializer.ParseValue<int>(d, "AvatarType");
				deserializedObject.EnterSp = BaseJsonDeserializer.ParseValue<int>(d, "EnterSp");
				deserializedObject.ParentZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ParentZoneNumber");
				deserializedObject.MapFileName = BaseJsonDeserializer.ParseValue<string>(d, "MapFileName");
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<int>(d, "PopupId");
				// List-valued columns such as PopupArgs are read with ParseArray<int>, the
				// counterpart of the EncodeArray<int> call used when writing the same key.
				deserializedObject.PopupArgs = BaseJsonDeserializer.ParseArray<int>(d, "PopupArgs");
				deserializedObject.ZoneInfoDesc = BaseJsonDeserializer.ParseValue<string>(d, "ZoneInfoDesc");
				deserializedObject.ExpGain = BaseJsonDeserializer.ParseValue<int>(d, "ExpGain");
				deserializedObject.MoneyGain = BaseJsonDeserializer.ParseValue<int>(d, "MoneyGain");
				// The first-clear columns mix int arrays (FirstClearItem, FirstClearReward) with
				// single integers (card, exp, event point, money). The Clear* columns below follow
				// the same pattern with the same types.
				deserializedObject.FirstClearItem = BaseJsonDeserializer.ParseArray<int>(d, "FirstClearItem");
				deserializedObject.FirstClearCard = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearCard");
				deserializedObject.FirstClearReward = BaseJsonDeserializer.ParseArray<int>(d, "FirstClearReward");
				deserializedObject.FirstClearExp = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearExp");
				deserializedObject.FirstClearEventPoint = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearEventPoint");
				deserializedObject.FirstClearMoney = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearMoney");
				deserializedObject.ClearItem = BaseJsonDeserializer.ParseArray<int>(d, "ClearItem");
				deserializedObject.ClearCard = BaseJsonDeserializer.ParseValue<int>(d, "ClearCard");
				deserializedObject.ClearReward = BaseJsonDeserializer.ParseArray<int>(d, "ClearReward");
				deserializedObject.ClearExp = BaseJsonDeserializer.ParseValue<int>(d, "ClearExp");
				deserializedObject.ClearEventPoint = BaseJsonDeserializer.ParseValue<int>(d, "ClearEventPoint");
				deserializedObject.ClearMoney = BaseJsonDeserializer.ParseValue<int>(d, "ClearMoney");
				deserializedObject.GroundSfxType = BaseJsonDeserializer.ParseValue<int>(d, "GroundSfxType");
				deserializedObject.BgmName = BaseJsonDeserializer.ParseValue<string>(d, "BgmName");
				deserializedObject.AmbientSfxName = BaseJsonDeserializer.ParseValue<string>(d, "AmbientSfxName");
				deserializedObject.PickableCard = BaseJsonDeserializer.ParseArray<int>(d, "PickableCard");
				deserializedObject.WorldMapPosition = BaseJsonDeserializer.ParseArray<int>(d, "WorldMapPosition");
				// From here on the columns mostly come in pairs: a Percent_ integer read as a
				// single value, then an Event_ integer array with the same suffix, such as
				// Percent_ExpLucky followed by Event_ExpLucky. Percent_Non has no Event_ partner.
				deserializedObject.Percent_ExpLucky = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ExpLucky");
				deserializedObject.Event_ExpLucky = BaseJsonDeserializer.ParseArray<int>(d, "Event_ExpLucky");
				deserializedObject.Percent_MoneyLucky = BaseJsonDeserializer.ParseValue<int>(d, "Percent_MoneyLucky");
				deserializedObject.Event_MoneyLucky = BaseJsonDeserializer.ParseArray<int>(d, "Event_MoneyLucky");
				deserializedObject.Percent_EventPoint = BaseJsonDeserializer.ParseValue<int>(d, "Percent_EventPoint");
				deserializedObject.Event_EventPoint = BaseJsonDeserializer.ParseArray<int>(d, "Event_EventPoint");
				deserializedObject.Percent_Raid = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Raid");
				deserializedObject.Event_Raid = BaseJsonDeserializer.ParseArray<int>(d, "Event_Raid");
				deserializedObject.Percent_Raid2 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Raid2");
				deserializedObject.Event_Raid2 = BaseJsonDeserializer.ParseArray<int>(d, "Event_Raid2");
				deserializedObject.Percent_BonusSP = BaseJsonDeserializer.ParseValue<int>(d, "Percent_BonusSP");
				deserializedObject.Event_BonusSP = BaseJsonDeserializer.ParseArray<int>(d, "Event_BonusSP");
				deserializedObject.Percent_ItemFix = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix");
				deserializedObject.Event_ItemFix = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix");
				deserializedObject.Percent_ItemFix2 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix2");
				deserializedObject.Event_ItemFix2 = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix2");
				deserializedObject.Percent_ItemFix3 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix3");
				deserializedObject.Event_ItemFix3 = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix3");
				deserializedObject.Percent_ItemRandom = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemRandom");
				deserializedObject.Event_ItemRandom = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemRandom");
				deserializedObject.Percent_Piece = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Piece");
				deserializedObject.Event_Piece = BaseJsonDeserializer.ParseArray<int>(d, "Event_Piece");
				deserializedObject.Percent_Friend = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Friend");
				deserializedObject.Event_Friend = BaseJsonDeserializer.ParseArray<int>(d, "Event_Friend");
				deserializedObject.Percent_PvP = BaseJsonDeserializer.ParseValue<int>(d, "Percent_PvP");
				deserializedObject.Event_PvP = BaseJsonDeserializer.ParseArray<int>(d, "Event_PvP");
				deserializedObject.Percent_RandomBranch = BaseJsonDeserializer.ParseValue<int>(d, "Percent_RandomBranch");
				deserializedObject.Event_RandomBranch = BaseJsonDeserializer.ParseArray<int>(d, "Event_RandomBranch");
				deserializedObject.Percent_Non = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Non");
				// BossInfo is read as an int array and BossReward as a single int. These types
				// must match the encoder's EncodeArray and ToString calls for the same keys, or a
				// written record cannot be read back.
				deserializedObject.BossInfo = BaseJsonDeserializer.ParseArray<int>(d, "BossInfo");
				deserializedObject.BossReward = BaseJsonDeserializer.ParseValue<int>(d, "BossReward");
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseValue<string>(d, "BattleImage");
				deserializedObject.PlayAgain = BaseJsonDeserializer.ParseValue<int>(d, "PlayAgain");
				// CharacterColor is the only enum field and is converted with
				// ParseEnum<CharacterLoaderColorType>. The encoder writes it with ToString(), so
				// the stored value is the member name, not a number.
				deserializedObject.CharacterColor = BaseJsonDeserializer.ParseEnum<CharacterLoaderColorType>(d, "CharacterColor");
				deserializedObject.HurdleEffectName = BaseJsonDeserializer.ParseValue<string>(d, "HurdleEffectName");
				// The two culling ranges are plain integers read independently. Nothing here
				// checks that they are non-negative or that one relates to the other.
				deserializedObject.BackwardCullingRange = BaseJsonDeserializer.ParseValue<int>(d, "BackwardCullingRange");
				deserializedObject.ForwardCullingRange = BaseJsonDeserializer.ParseValue<int>(d, "ForwardCullingRange");
				// IsLastSmallZone is the only bool field. The encoder writes it as the string
				// "True" or "False", produced by bool.ToString.
				deserializedObject.IsLastSmallZone = BaseJsonDeserializer.ParseValue<bool>(d, "IsLastSmallZone");
			}
			else
			{
				// Same key list as the branch above, field for field and in the same order.
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.ZoneName = BaseJsonDeserializer.ParseValue<string>(d, "ZoneName");
				deserializedObject.ZoneSubType = BaseJsonDeserializer.ParseValue<int>(d, "ZoneSubType");
				deserializedObject.AlwaysVisible = BaseJsonDeserializer.ParseValue<int>(d, "AlwaysVisible");
				deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<int>(d, "LimitLevel");
				deserializedObject.AvatarType = BaseJsonDeserializer.ParseValue<int>(d, "AvatarType");
				deserializedObject.EnterSp = BaseJsonDeserializer.ParseValue<int>(d, "EnterSp");
				deserializedObject.ParentZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ParentZoneNumber");
				deserializedObject.MapFileName = BaseJsonDeserializer.ParseValue<string>(d, "MapFileName");
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<int>(d, "PopupId");
				deserializedObject.PopupArgs = BaseJsonDeserializer.ParseArray<int>(d, "PopupArgs");
				deserializedObject.ZoneInfoDesc = BaseJsonDeserializer.ParseValue<string>(d, "ZoneInfoDesc");
				deserializedObject.ExpGain = BaseJsonDeserializer.ParseValue<int>(d, "ExpGain");
				deserializedObject.MoneyGain = BaseJsonDeserializer.ParseValue<int>(d, "MoneyGain");
				deserializedObject.FirstClearItem = BaseJsonDeserializer.ParseArray<int>(d, "FirstClearItem");
				deserializedObject.FirstClearCard = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearCard");
				deserializedObject.FirstClearReward = BaseJsonDeserializer.ParseArray<int>(d, "FirstClearReward");
				deserializedObject.FirstClearExp = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearExp");
				deserializedObject.FirstClearEventPoint = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearEventPoint");
				deserializedObject.FirstClearMoney = BaseJsonDeserializer.ParseValue<int>(d, "FirstClearMoney");
				deserializedObject.ClearItem = BaseJsonDeserializer.ParseArray<int>(d, "ClearItem");
				deserializedObject.ClearCard = BaseJsonDeserializer.ParseValue<int>(d, "ClearCard");
				deserializedObject.ClearReward = BaseJsonDeserializer.ParseArray<int>(d, "ClearReward");
				deserializedObject.ClearExp = BaseJsonDeserializer.ParseValue<int>(d, "ClearExp");
				deserializedObject.ClearEventPoint = BaseJsonDeserializer.ParseValue<int>(d, "ClearEventPoint");
				deserializedObject.ClearMoney = BaseJsonDeserializer.ParseValue<int>(d, "ClearMoney");
				deserializedObject.GroundSfxType = BaseJsonDeserializer.ParseValue<int>(d, "GroundSfxType");
				deserializedObject.BgmName = BaseJsonDeserializer.ParseValue<string>(d, "BgmName");
				deserializedObject.AmbientSfxName = BaseJsonDeserializer.ParseValue<string>(d, "AmbientSfxName");
				deserializedObject.PickableCard = BaseJsonDeserializer.ParseArray<int>(d, "PickableCard");
				deserializedObject.WorldMapPosition = BaseJsonDeserializer.ParseArray<int>(d, "WorldMapPosition");
				deserializedObject.Percent_ExpLucky = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ExpLucky");
				deserializedObject.Event_ExpLucky = BaseJsonDeserializer.ParseArray<int>(d, "Event_ExpLucky");
				deserializedObject.Percent_MoneyLucky = BaseJsonDeserializer.ParseValue<int>(d, "Percent_MoneyLucky");
				deserializedObject.Event_MoneyLucky = BaseJsonDeserializer.ParseArray<int>(d, "Event_MoneyLucky");
				deserializedObject.Percent_EventPoint = BaseJsonDeserializer.ParseValue<int>(d, "Percent_EventPoint");
				deserializedObject.Event_EventPoint = BaseJsonDeserializer.ParseArray<int>(d, "Event_EventPoint");
				deserializedObject.Percent_Raid = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Raid");
				deserializedObject.Event_Raid = BaseJsonDeserializer.ParseArray<int>(d, "Event_Raid");
				deserializedObject.Percent_Raid2 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Raid2");
				deserializedObject.Event_Raid2 = BaseJsonDeserializer.ParseArray<int>(d, "Event_Raid2");
				deserializedObject.Percent_BonusSP = BaseJsonDeserializer.ParseValue<int>(d, "Percent_BonusSP");
				deserializedObject.Event_BonusSP = BaseJsonDeserializer.ParseArray<int>(d, "Event_BonusSP");
				deserializedObject.Percent_ItemFix = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix");
				deserializedObject.Event_ItemFix = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix");
				deserializedObject.Percent_ItemFix2 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix2");
				deserializedObject.Event_ItemFix2 = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix2");
				deserializedObject.Percent_ItemFix3 = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemFix3");
				deserializedObject.Event_ItemFix3 = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemFix3");
				deserializedObject.Percent_ItemRandom = BaseJsonDeserializer.ParseValue<int>(d, "Percent_ItemRandom");
				deserializedObject.Event_ItemRandom = BaseJsonDeserializer.ParseArray<int>(d, "Event_ItemRandom");
				deserializedObject.Percent_Piece = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Piece");
				deserializedObject.Event_Piece = BaseJsonDeserializer.ParseArray<int>(d, "Event_Piece");
				deserializedObject.Percent_Friend = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Friend");
				deserializedObject.Event_Friend = BaseJsonDeserializer.ParseArray<int>(d, "Event_Friend");
				deserializedObject.Percent_PvP = BaseJsonDeserializer.ParseValue<int>(d, "Percent_PvP");
				deserializedObject.Event_PvP = BaseJsonDeserializer.ParseArray<int>(d, "Event_PvP");
				deserializedObject.Percent_RandomBranch = BaseJsonDeserializer.ParseValue<int>(d, "Percent_RandomBranch");
				deserializedObject.Event_RandomBranch = BaseJsonDeserializer.ParseArray<int>(d, "Event_RandomBranch");
				deserializedObject.Percent_Non = BaseJsonDeserializer.ParseValue<int>(d, "Percent_Non");
				deserializedObject.BossInfo = BaseJsonDeserializer.ParseArray<int>(d, "BossInfo");
				deserializedObject.BossReward = BaseJsonDeserializer.ParseValue<int>(d, "BossReward");
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseValue<string>(d, "BattleImage");
				deserializedObject.PlayAgain = BaseJsonDeserializer.ParseValue<int>(d, "PlayAgain");
				deserializedObject.CharacterColor = BaseJsonDeserializer.ParseEnum<CharacterLoaderColorType>(d, "CharacterColor");
				deserializedObject.HurdleEffectName = BaseJsonDeserializer.ParseValue<string>(d, "HurdleEffectName");
				deserializedObject.BackwardCullingRange = BaseJsonDeserializer.ParseValue<int>(d, "BackwardCullingRange");
				deserializedObject.ForwardCullingRange = BaseJsonDeserializer.ParseValue<int>(d, "ForwardCullingRange");
				deserializedObject.IsLastSmallZone = BaseJsonDeserializer.ParseValue<bool>(d, "IsLastSmallZone");
			}

			// Success is reported unconditionally here. Only the string overload can return false,
			// and only for empty or non-object input.
			return true;
		}

		/// <summary>
		/// Serializes a SmallZoneData to JSON text in one step. A null object produces an empty
		/// JSON object, because EncodeJsonObject returns an empty dictionary for null.
		/// </summary>
		public static string EncodeJsonString(SmallZoneData deserializedObject, bool isShorten = true)
		{
			// The same isShorten value goes to the encoder. Since both branches write identical
			// keys, text written with either flag value can be parsed with either flag value.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		/// <summary>
		/// Builds the key/value dictionary that MiniJSON serializes. Numbers and the bool are
		/// stored as invariant-culture strings, arrays as whatever EncodeArray&lt;int&gt; returns,
		/// and the enum as its name. String fields are added only when non-null, so the output can
		/// lack ZoneName, MapFileName, ZoneInfoDesc, BgmName, AmbientSfxName, BattleImage or
		/// HurdleEffectName.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(SmallZoneData deserializedObject, bool isShorten = true)
		{
			// Dictionary.Add throws on a repeated key, so each key may appear only once per
			// branch. A new field needs a key that is not already in use.
			var d = new Dictionary<string, object>();

			// A null input returns an empty dictionary instead of throwing, and EncodeJsonString
			// turns that into an empty JSON object.
			if(deserializedObject == null) return d;


			// As in the parser, both branches write identical keys, so the output does not depend
			// on isShorten. When adding or renaming a field, update both branches here and the
			// parser's key list together.
			if(isShorten)
			{
				// InvariantCulture keeps the text independent of the device culture, including the
				// negative sign. A ZoneNumber of 1203 is stored as the JSON string "1203", not as
				// the number 1203.
				d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(CultureInfo.InvariantCulture));
				// A null string is skipped, not stored with a null value, so its key is missing
				// from the output. An empty string is still written.
				if(deserializedObject.ZoneName != null) d.Add("ZoneName", deserializedObject.ZoneName);
				d.Add("ZoneSubType", deserializedObject.ZoneSubType.ToString(CultureInfo.InvariantCulture));
				d.Add("AlwaysVisible", deserializedObject.AlwaysVisible.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("AvatarType", deserializedObject.AvatarType.ToString(CultureInfo.InvariantCulture));
				d.Add("EnterSp", deserializedObject.EnterSp.ToString(CultureInfo.InvariantCulture));
				d.Add("ParentZoneNumber", deserializedObject.ParentZoneNumber.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.MapFileName != null) d.Add("MapFileName", deserializedObject.MapFileName);
				d.Add("PopupId", deserializedObject.PopupId.ToString(CultureInfo.InvariantCulture));
				// Array fields are added without a null check and passed straight to
				// EncodeArray<int>.
				d.Add("PopupArgs", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PopupArgs));
				if(deserializedObject.ZoneInfoDesc != null) d.Add("ZoneInfoDesc", deserializedObject.ZoneInfoDesc);
				d.Add("ExpGain", deserializedObject.ExpGain.ToString(CultureInfo.InvariantCulture));
				d.Add("MoneyGain", deserializedObject.MoneyGain.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearItem", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.FirstClearItem));
				d.Add("FirstClearCard", deserializedObject.FirstClearCard.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearReward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.FirstClearReward));
				d.Add("FirstClearExp", deserializedObject.FirstClearExp.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearEventPoint", deserializedObject.FirstClearEventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearMoney", deserializedObject.FirstClearMoney.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearItem", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.ClearItem));
				d.Add("ClearCard", deserializedObject.ClearCard.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearReward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.ClearReward));
				d.Add("ClearExp", deserializedObject.ClearExp.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearEventPoint", deserializedObject.ClearEventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearMoney", deserializedObject.ClearMoney.ToString(CultureInfo.InvariantCulture));
				// GroundSfxType is numeric and written like the other ints. The sound names next
				// to it are strings, so each is omitted when null.
				d.Add("GroundSfxType", deserializedObject.GroundSfxType.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.BgmName != null) d.Add("BgmName", deserializedObject.BgmName);
				if(deserializedObject.AmbientSfxName != null) d.Add("AmbientSfxName", deserializedObject.AmbientSfxName);
				d.Add("PickableCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PickableCard));
				d.Add("WorldMapPosition", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.WorldMapPosition));
				d.Add("Percent_ExpLucky", deserializedObject.Percent_ExpLucky.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ExpLucky", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ExpLucky));
				d.Add("Percent_MoneyLucky", deserializedObject.Percent_MoneyLucky.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_MoneyLucky", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_MoneyLucky));
				d.Add("Percent_EventPoint", deserializedObject.Percent_EventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_EventPoint", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_EventPoint));
				d.Add("Percent_Raid", deserializedObject.Percent_Raid.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Raid", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Raid));
				d.Add("Percent_Raid2", deserializedObject.Percent_Raid2.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Raid2", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Raid2));
				d.Add("Percent_BonusSP", deserializedObject.Percent_BonusSP.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_BonusSP", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_BonusSP));
				d.Add("Percent_ItemFix", deserializedObject.Percent_ItemFix.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix));
				d.Add("Percent_ItemFix2", deserializedObject.Percent_ItemFix2.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix2", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix2));
				d.Add("Percent_ItemFix3", deserializedObject.Percent_ItemFix3.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix3", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix3));
				d.Add("Percent_ItemRandom", deserializedObject.Percent_ItemRandom.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemRandom", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemRandom));
				d.Add("Percent_Piece", deserializedObject.Percent_Piece.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Piece", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Piece));
				d.Add("Percent_Friend", deserializedObject.Percent_Friend.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Friend", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Friend));
				d.Add("Percent_PvP", deserializedObject.Percent_PvP.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_PvP", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_PvP));
				d.Add("Percent_RandomBranch", deserializedObject.Percent_RandomBranch.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_RandomBranch", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_RandomBranch));
				d.Add("Percent_Non", deserializedObject.Percent_Non.ToString(CultureInfo.InvariantCulture));
				d.Add("BossInfo", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BossInfo));
				d.Add("BossReward", deserializedObject.BossReward.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.BattleImage != null) d.Add("BattleImage", deserializedObject.BattleImage);
				d.Add("PlayAgain", deserializedObject.PlayAgain.ToString(CultureInfo.InvariantCulture));
				// The enum is written with plain ToString(). This gives the member name, or the
				// number if the value matches no defined member, rather than an invariant-culture
				// integer like the other numeric fields.
				d.Add("CharacterColor", deserializedObject.CharacterColor.ToString());
				if(deserializedObject.HurdleEffectName != null) d.Add("HurdleEffectName", deserializedObject.HurdleEffectName);
				d.Add("BackwardCullingRange", deserializedObject.BackwardCullingRange.ToString(CultureInfo.InvariantCulture));
				d.Add("ForwardCullingRange", deserializedObject.ForwardCullingRange.ToString(CultureInfo.InvariantCulture));
				// bool.ToString gives "True" or "False" with a capital first letter, so
				// IsLastSmallZone is stored as a string rather than as a JSON true/false literal.
				d.Add("IsLastSmallZone", deserializedObject.IsLastSmallZone.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Same keys and conversions as the branch above, in the same order.
				d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.ZoneName != null) d.Add("ZoneName", deserializedObject.ZoneName);
				d.Add("ZoneSubType", deserializedObject.ZoneSubType.ToString(CultureInfo.InvariantCulture));
				d.Add("AlwaysVisible", deserializedObject.AlwaysVisible.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("AvatarType", deserializedObject.AvatarType.ToString(CultureInfo.InvariantCulture));
				d.Add("EnterSp", deserializedObject.EnterSp.ToString(CultureInfo.InvariantCulture));
				d.Add("ParentZoneNumber", deserializedObject.ParentZoneNumber.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.MapFileName != null) d.Add("MapFileName", deserializedObject.MapFileName);
				d.Add("PopupId", deserializedObject.PopupId.ToString(CultureInfo.InvariantCulture));
				d.Add("PopupArgs", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PopupArgs));
				if(deserializedObject.ZoneInfoDesc != null) d.Add("ZoneInfoDesc", deserializedObject.ZoneInfoDesc);
				d.Add("ExpGain", deserializedObject.ExpGain.ToString(CultureInfo.InvariantCulture));
				d.Add("MoneyGain", deserializedObject.MoneyGain.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearItem", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.FirstClearItem));
				d.Add("FirstClearCard", deserializedObject.FirstClearCard.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearReward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.FirstClearReward));
				d.Add("FirstClearExp", deserializedObject.FirstClearExp.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearEventPoint", deserializedObject.FirstClearEventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("FirstClearMoney", deserializedObject.FirstClearMoney.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearItem", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.ClearItem));
				d.Add("ClearCard", deserializedObject.ClearCard.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearReward", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.ClearReward));
				d.Add("ClearExp", deserializedObject.ClearExp.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearEventPoint", deserializedObject.ClearEventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("ClearMoney", deserializedObject.ClearMoney.ToString(CultureInfo.InvariantCulture));
				d.Add("GroundSfxType", deserializedObject.GroundSfxType.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.BgmName != null) d.Add("BgmName", deserializedObject.BgmName);
				if(deserializedObject.AmbientSfxName != null) d.Add("AmbientSfxName", deserializedObject.AmbientSfxName);
				d.Add("PickableCard", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.PickableCard));
				d.Add("WorldMapPosition", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.WorldMapPosition));
				d.Add("Percent_ExpLucky", deserializedObject.Percent_ExpLucky.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ExpLucky", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ExpLucky));
				d.Add("Percent_MoneyLucky", deserializedObject.Percent_MoneyLucky.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_MoneyLucky", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_MoneyLucky));
				d.Add("Percent_EventPoint", deserializedObject.Percent_EventPoint.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_EventPoint", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_EventPoint));
				d.Add("Percent_Raid", deserializedObject.Percent_Raid.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Raid", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Raid));
				d.Add("Percent_Raid2", deserializedObject.Percent_Raid2.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Raid2", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Raid2));
				d.Add("Percent_BonusSP", deserializedObject.Percent_BonusSP.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_BonusSP", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_BonusSP));
				d.Add("Percent_ItemFix", deserializedObject.Percent_ItemFix.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix));
				d.Add("Percent_ItemFix2", deserializedObject.Percent_ItemFix2.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix2", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix2));
				d.Add("Percent_ItemFix3", deserializedObject.Percent_ItemFix3.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemFix3", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemFix3));
				d.Add("Percent_ItemRandom", deserializedObject.Percent_ItemRandom.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_ItemRandom", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_ItemRandom));
				d.Add("Percent_Piece", deserializedObject.Percent_Piece.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Piece", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Piece));
				d.Add("Percent_Friend", deserializedObject.Percent_Friend.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_Friend", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_Friend));
				d.Add("Percent_PvP", deserializedObject.Percent_PvP.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_PvP", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_PvP));
				d.Add("Percent_RandomBranch", deserializedObject.Percent_RandomBranch.ToString(CultureInfo.InvariantCulture));
				d.Add("Event_RandomBranch", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Event_RandomBranch));
				d.Add("Percent_Non", deserializedObject.Percent_Non.ToString(CultureInfo.InvariantCulture));
				d.Add("BossInfo", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BossInfo));
				d.Add("BossReward", deserializedObject.BossReward.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.BattleImage != null) d.Add("BattleImage", deserializedObject.BattleImage);
				d.Add("PlayAgain", deserializedObject.PlayAgain.ToString(CultureInfo.InvariantCulture));
				d.Add("CharacterColor", deserializedObject.CharacterColor.ToString());
				if(deserializedObject.HurdleEffectName != null) d.Add("HurdleEffectName", deserializedObject.HurdleEffectName);
				d.Add("BackwardCullingRange", deserializedObject.BackwardCullingRange.ToString(CultureInfo.InvariantCulture));
				d.Add("ForwardCullingRange", deserializedObject.ForwardCullingRange.ToString(CultureInfo.InvariantCulture));
				d.Add("IsLastSmallZone", deserializedObject.IsLastSmallZone.ToString(CultureInfo.InvariantCulture));
			}

			// Returned as a dictionary rather than text; EncodeJsonString is the path that turns
			// it into JSON.
			return d;
		}
    }
    
}
