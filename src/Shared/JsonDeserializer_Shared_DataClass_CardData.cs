/*
 * Converts card records (DataClass.CardData) between MiniJSON text, decoded dictionaries and
 * objects, one property at a time under fixed key names. Reading goes from text through
 * MiniJSON.Json.Deserialize to an IDictionary, then makes one BaseJsonDeserializer ParseValue,
 * ParseEnum or ParseArray call per property. Writing goes from the object to a Dictionary<string,
 * object> of invariant-culture strings, then to text through MiniJSON.Json.Serialize. The class
 * keeps no state, so its methods can be called in any order. Every parse and encode method takes
 * isShorten and passes it on, but both branches of each method use the same keys and conversions,
 * so the flag does not change the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Static and field-free: every method works only on its arguments, so there is nothing to set
	/// up before the first call.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_CardData
	{
		/// <summary>
		/// Returns string.Empty on every call and reads no input or state.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Creates a new dictionary on each call and adds no entries in either branch, so true and
		/// false both give an empty mapping. A caller that changes the result changes only its own
		/// copy.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			if(isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// Entry point for raw text. The out value is never null: on failure it is a default
		/// CardData, so callers must test the returned bool rather than the object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.CardData deserializedObject, bool isShorten = true)
		{
			// The as-cast turns any decoded value that is not a JSON object, such as a top-level
			// array, number or string, into null instead of throwing.
			IDictionary d =  MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object also counts as failure. The text "{}" decodes to a dictionary with
			// Count 0 and returns false, so the output of EncodeJsonString(null) does not parse as
			// success.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new DataClass.CardData();
				return false;
			}
			
			// A non-empty dictionary goes to the overload below, which always returns true. From
			// here, success only means the text held at least one key. Unrelated keys still give
			// true, with each field set to whatever BaseJsonDeserializer returns for its key.
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Fills a new CardData from a dictionary that is already decoded, and returns true without
		/// condition. It never reports a missing or malformed key itself and leaves that to the
		/// BaseJsonDeserializer helpers. Use this overload directly when the card sits inside a
		/// larger decoded document.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out DataClass.CardData deserializedObject, bool isShorten = true)
		{
			// A new instance on each call, so parsing never changes a CardData the caller already
			// holds.
			deserializedObject = new DataClass.CardData();
			
			// Both branches read identical key names with identical target types. Any key or type
			// change must be made in both branches to keep results independent of isShorten.
			if(isShorten)
			{
				// MiniJSON decodes JSON numbers as long or double, but EncodeJsonObject writes
				// them as strings such as "12". For a round trip, ParseValue<int> has to accept
				// both forms.
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.FamilyName = BaseJsonDeserializer.ParseValue<string>(d, "FamilyName");
				deserializedObject.GivenName = BaseJsonDeserializer.ParseValue<string>(d, "GivenName");
				deserializedObject.ImageIndex = BaseJsonDeserializer.ParseValue<int>(d, "ImageIndex");
				deserializedObject.SortOrder = BaseJsonDeserializer.ParseValue<int>(d, "SortOrder");
				deserializedObject.Sell = BaseJsonDeserializer.ParseValue<int>(d, "Sell");
				deserializedObject.Fusion = BaseJsonDeserializer.ParseValue<int>(d, "Fusion");
				deserializedObject.Cost = BaseJsonDeserializer.ParseValue<int>(d, "Cost");
				deserializedObject.Sex = BaseJsonDeserializer.ParseValue<int>(d, "Sex");
				deserializedObject.Faction = BaseJsonDeserializer.ParseValue<int>(d, "Faction");
				deserializedObject.FusionType = BaseJsonDeserializer.ParseValue<int>(d, "FusionType");
				deserializedObject.Rarity = BaseJsonDeserializer.ParseValue<int>(d, "Rarity");
				// EncodeJsonObject writes booleans as the text "True" or "False", not as JSON true
				// or false, so this read meets the string form whenever it parses output from this
				// class.
				deserializedObject.AllowSpecialView = BaseJsonDeserializer.ParseValue<bool>(d, "AllowSpecialView");
				// Enums go through ParseEnum because EncodeJsonObject stores them by member name
				// through ToString().
				deserializedObject.SpecialViewType = BaseJsonDeserializer.ParseEnum<DataClass.SpecialViewType>(d, "SpecialViewType");
				deserializedObject.BaseCardExp = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardExp");
				deserializedObject.BaseExp = BaseJsonDeserializer.ParseValue<int>(d, "BaseExp");
				deserializedObject.BaseCost = BaseJsonDeserializer.ParseValue<int>(d, "BaseCost");
				deserializedObject.BaseMaxLevel = BaseJsonDeserializer.ParseValue<int>(d, "BaseMaxLevel");
				// HP and attack use long rather than int. A value such as 3000000000, above
				// int.MaxValue of 2147483647, fits here and in the encoder.
				deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<long>(d, "BaseHp");
				deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<long>(d, "BaseAtk");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.MaxAtk = BaseJsonDeserializer.ParseValue<long>(d, "MaxAtk");
				deserializedObject.EnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceCount");
				deserializedObject.EnhanceIncRate = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceIncRate");
				deserializedObject.EvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "EvolveCount");
				deserializedObject.EvolveIncLevel = BaseJsonDeserializer.ParseValue<int>(d, "EvolveIncLevel");
				// EvolveReqPoint is the only array property. ParseArray<int> reads it, and
				// EncodeArray<int> writes it back under the same key.
				deserializedObject.EvolveReqPoint = BaseJsonDeserializer.ParseArray<int>(d, "EvolveReqPoint");
				deserializedObject.Passive = BaseJsonDeserializer.ParseValue<int>(d, "Passive");
				deserializedObject.SkillIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkillIndex");
				deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "SkillLevel");
				deserializedObject.PassiveSkillIndex = BaseJsonDeserializer.ParseValue<int>(d, "PassiveSkillIndex");
				deserializedObject.PassiveSkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "PassiveSkillLevel");
				deserializedObject.Role = BaseJsonDeserializer.ParseEnum<DataClass.CardRoleType>(d, "Role");
				deserializedObject.PortraitWidth = BaseJsonDeserializer.ParseValue<int>(d, "PortraitWidth");
				deserializedObject.PortraitHeight = BaseJsonDeserializer.ParseValue<int>(d, "PortraitHeight");
				deserializedObject.PortraitOffsetX = BaseJsonDeserializer.ParseValue<int>(d, "PortraitOffsetX");
				deserializedObject.PortraitOffsetY = BaseJsonDeserializer.ParseValue<int>(d, "PortraitOffsetY");
				// SpineScale is the only float. MiniJSON returns JSON decimals as double, and the
				// value keeps only float precision once it is stored here.
				deserializedObject.SpineScale = BaseJsonDeserializer.ParseValue<float>(d, "SpineScale");
				deserializedObject.CraftPenaltyExist = BaseJsonDeserializer.ParseValue<bool>(d, "CraftPenaltyExist");
				deserializedObject.EasyBindAble = BaseJsonDeserializer.ParseValue<bool>(d, "EasyBindAble");
				// CardDesc and Illustrator, like FamilyName and GivenName, are strings that
				// EncodeJsonObject leaves out when null. A missing key for these four is therefore
				// normal input.
				deserializedObject.CardDesc = BaseJsonDeserializer.ParseValue<string>(d, "CardDesc");
				deserializedObject.Illustrator = BaseJsonDeserializer.ParseValue<string>(d, "Illustrator");
				deserializedObject.CollectionInvisible = BaseJsonDeserializer.ParseValue<int>(d, "CollectionInvisible");
			}
			else
			{
				// Same reads as the first branch, key for key and type for type.
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.FamilyName = BaseJsonDeserializer.ParseValue<string>(d, "FamilyName");
				deserializedObject.GivenName = BaseJsonDeserializer.ParseValue<string>(d, "GivenName");
				deserializedObject.ImageIndex = BaseJsonDeserializer.ParseValue<int>(d, "ImageIndex");
				deserializedObject.SortOrder = BaseJsonDeserializer.ParseValue<int>(d, "SortOrder");
				deserializedObject.Sell = BaseJsonDeserializer.ParseValue<int>(d, "Sell");
				deserializedObject.Fusion = BaseJsonDeserializer.ParseValue<int>(d, "Fusion");
				deserializedObject.Cost = BaseJsonDeserializer.ParseValue<int>(d, "Cost");
				deserializedObject.Sex = BaseJsonDeserializer.ParseValue<int>(d, "Sex");
				deserializedObject.Faction = BaseJsonDeserializer.ParseValue<int>(d, "Faction");
				deserializedObject.FusionType = BaseJsonDeserializer.ParseValue<int>(d, "FusionType");
				deserializedObject.Rarity = BaseJsonDeserializer.ParseValue<int>(d, "Rarity");
				deserializedObject.AllowSpecialView = BaseJsonDeserializer.ParseValue<bool>(d, "AllowSpecialView");
				deserializedObject.SpecialViewType = BaseJsonDeserializer.ParseEnum<DataClass.SpecialViewType>(d, "SpecialViewType");
				deserializedObject.BaseCardExp = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardExp");
				deserializedObject.BaseExp = BaseJsonDeserializer.ParseValue<int>(d, "BaseExp");
				deserializedObject.BaseCost = BaseJsonDeserializer.ParseValue<int>(d, "BaseCost");
				deserializedObject.BaseMaxLevel = BaseJsonDeserializer.ParseValue<int>(d, "BaseMaxLevel");
				deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<long>(d, "BaseHp");
				deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<long>(d, "BaseAtk");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.MaxAtk = BaseJsonDeserializer.ParseValue<long>(d, "MaxAtk");
				deserializedObject.EnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceCount");
				deserializedObject.EnhanceIncRate = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceIncRate");
				deserializedObject.EvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "EvolveCount");
				deserializedObject.EvolveIncLevel = BaseJsonDeserializer.ParseValue<int>(d, "EvolveIncLevel");
				deserializedObject.EvolveReqPoint = BaseJsonDeserializer.ParseArray<int>(d, "EvolveReqPoint");
				deserializedObject.Passive = BaseJsonDeserializer.ParseValue<int>(d, "Passive");
				deserializedObject.SkillIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkillIndex");
				deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "SkillLevel");
				deserializedObject.PassiveSkillIndex = BaseJsonDeserializer.ParseValue<int>(d, "PassiveSkillIndex");
				deserializedObject.PassiveSkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "PassiveSkillLevel");
				// Role, like SpecialViewType, is an enum read by ParseEnum to match the
				// member-name text the encoder writes.
				deserializedObject.Role = BaseJsonDeserializer.ParseEnum<DataClass.CardRoleType>(d, "Role");
				deserializedObject.PortraitWidth = BaseJsonDeserializer.ParseValue<int>(d, "PortraitWidth");
				deserializedObject.PortraitHeight = BaseJsonDeserializer.ParseValue<int>(d, "PortraitHeight");
				deserializedObject.PortraitOffsetX = BaseJsonDeserializer.ParseValue<int>(d, "PortraitOffsetX");
				deserializedObject.PortraitOffsetY = BaseJsonDeserializer.ParseValue<int>(d, "PortraitOffsetY");
				deserializedObject.SpineScale = BaseJsonDeserializer.ParseValue<float>(d, "SpineScale");
				deserializedObject.CraftPenaltyExist = BaseJsonDeserializer.ParseValue<bool>(d, "CraftPenaltyExist");
				deserializedObject.EasyBindAble = BaseJsonDeserializer.ParseValue<bool>(d, "EasyBindAble");
				deserializedObject.CardDesc = BaseJsonDeserializer.ParseValue<string>(d, "CardDesc");
				deserializedObject.Illustrator = BaseJsonDeserializer.ParseValue<string>(d, "Illustrator");
				deserializedObject.CollectionInvisible = BaseJsonDeserializer.ParseValue<int>(d, "CollectionInvisible");
			}
			
			// Reached without checking any field that was read, so true only means every helper
			// call returned.
			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary built by EncodeJsonObject. A null card gives the text "{}",
		/// which ParseJsonObject(string) then treats as failure.
		/// </summary>
		public static string EncodeJsonString(DataClass.CardData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Writes each property under the same key that ParseJsonObject reads and turns every
		/// scalar into text. For example, Number 12 becomes "12" and SpineScale 1.5 becomes "1.5".
		/// The four string properties are skipped when null; all other keys are always present.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.CardData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null card gives an empty dictionary instead of an exception.
			if(deserializedObject == null) return d;
			
			// As in parsing, both branches write the same keys in the same order with the same
			// conversions.
			if(isShorten)
			{
				// Dictionary.Add throws ArgumentException on a repeated key, so when a property is
				// added, its key must appear only once in each branch.
				d.Add("Number",						deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as JSON null, so the key is absent
				// from the output.
				if(deserializedObject.FamilyName != null)
					d.Add("FamilyName",					deserializedObject.FamilyName);
				if(deserializedObject.GivenName != null)
					d.Add("GivenName",					deserializedObject.GivenName);
				d.Add("ImageIndex",					deserializedObject.ImageIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("SortOrder",					deserializedObject.SortOrder.ToString(CultureInfo.InvariantCulture));
				d.Add("Sell",					deserializedObject.Sell.ToString(CultureInfo.InvariantCulture));
				d.Add("Fusion",					deserializedObject.Fusion.ToString(CultureInfo.InvariantCulture));
				d.Add("Cost",					deserializedObject.Cost.ToString(CultureInfo.InvariantCulture));
				d.Add("Sex",					deserializedObject.Sex.ToString(CultureInfo.InvariantCulture));
				d.Add("Faction",					deserializedObject.Faction.ToString(CultureInfo.InvariantCulture));
				d.Add("FusionType",					deserializedObject.FusionType.ToString(CultureInfo.InvariantCulture));
				d.Add("Rarity",					deserializedObject.Rarity.ToString(CultureInfo.InvariantCulture));
				// bool formats as the capitalized text "True" or "False", not as a JSON boolean.
				d.Add("AllowSpecialView",					deserializedObject.AllowSpecialView.ToString(CultureInfo.InvariantCulture));
				// An enum's ToString() gives the member name, or the digits when the value has no
				// named member. No format provider is passed here.
				d.Add("SpecialViewType",					deserializedObject.SpecialViewType.ToString());
				d.Add("BaseCardExp",					deserializedObject.BaseCardExp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseExp",					deserializedObject.BaseExp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseCost",					deserializedObject.BaseCost.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseMaxLevel",					deserializedObject.BaseMaxLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseHp",					deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseAtk",					deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxHp",					deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxAtk",					deserializedObject.MaxAtk.ToString(CultureInfo.InvariantCulture));
				d.Add("EnhanceCount",					deserializedObject.EnhanceCount.ToString(CultureInfo.InvariantCulture));
				d.Add("EnhanceIncRate",					deserializedObject.EnhanceIncRate.ToString(CultureInfo.InvariantCulture));
				d.Add("EvolveCount",					deserializedObject.EvolveCount.ToString(CultureInfo.InvariantCulture));
				d.Add("EvolveIncLevel",					deserializedObject.EvolveIncLevel.ToString(CultureInfo.InvariantCulture));
				// Unlike the string properties, EvolveReqPoint is added without a null check. The
				// stored value is whatever EncodeArray<int> returns.
				d.Add("EvolveReqPoint",					BaseJsonDeserializer.EncodeArray<int>(deserializedObject.EvolveReqPoint));
				d.Add("Passive",					deserializedObject.Passive.ToString(CultureInfo.InvariantCulture));
				d.Add("SkillIndex",					deserializedObject.SkillIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("SkillLevel",					deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("PassiveSkillIndex",					deserializedObject.PassiveSkillIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("PassiveSkillLevel",					deserializedObject.PassiveSkillLevel.ToString(CultureInfo.InvariantCulture));
				// Written by member name, matching the ParseEnum read of "Role".
				d.Add("Role",					deserializedObject.Role.ToString());
				d.Add("PortraitWidth",					deserializedObject.PortraitWidth.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitHeight",					deserializedObject.PortraitHeight.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitOffsetX",					deserializedObject.PortraitOffsetX.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitOffsetY",					deserializedObject.PortraitOffsetY.ToString(CultureInfo.InvariantCulture));
				// InvariantCulture matters most here: a float 1.5 prints as "1.5" rather than
				// "1,5" under a comma-decimal culture.
				d.Add("SpineScale",					deserializedObject.SpineScale.ToString(CultureInfo.InvariantCulture));
				d.Add("CraftPenaltyExist",					deserializedObject.CraftPenaltyExist.ToString(CultureInfo.InvariantCulture));
				d.Add("EasyBindAble",					deserializedObject.EasyBindAble.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.CardDesc != null)
					d.Add("CardDesc",					deserializedObject.CardDesc);
                if(deserializedObject.Illustrator != null)
                    d.Add("Illustrator", deserializedObject.Illustrator);
                // CollectionInvisible is the last key. A new property must be added to both encode
                // branches and both parse branches.
                d.Add("CollectionInvisible", deserializedObject.CollectionInvisible.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Mirror of the first branch, key for key.
				d.Add("Number",						deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.FamilyName != null)
					d.Add("FamilyName",					deserializedObject.FamilyName);
				if(deserializedObject.GivenName != null)
					d.Add("GivenName",					deserializedObject.GivenName);
				d.Add("ImageIndex",					deserializedObject.ImageIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("SortOrder",					deserializedObject.SortOrder.ToString(CultureInfo.InvariantCulture));
				d.Add("Sell",					deserializedObject.Sell.ToString(CultureInfo.InvariantCulture));
				d.Add("Fusion",					deserializedObject.Fusion.ToString(CultureInfo.InvariantCulture));
				d.Add("Cost",					deserializedObject.Cost.ToString(CultureInfo.InvariantCulture));
				d.Add("Sex",					deserializedObject.Sex.ToString(CultureInfo.InvariantCulture));
				d.Add("Faction",					deserializedObject.Faction.ToString(CultureInfo.InvariantCulture));
				d.Add("FusionType",					deserializedObject.FusionType.ToString(CultureInfo.InvariantCulture));
				d.Add("Rarity",					deserializedObject.Rarity.ToString(CultureInfo.InvariantCulture));
				d.Add("AllowSpecialView",					deserializedObject.AllowSpecialView.ToString(CultureInfo.InvariantCulture));
				d.Add("SpecialViewType",					deserializedObject.SpecialViewType.ToString());
				d.Add("BaseCardExp",					deserializedObject.BaseCardExp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseExp",					deserializedObject.BaseExp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseCost",					deserializedObject.BaseCost.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseMaxLevel",					deserializedObject.BaseMaxLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseHp",					deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseAtk",					deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxHp",					deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxAtk",					deserializedObject.MaxAtk.ToString(CultureInfo.InvariantCulture));
				d.Add("EnhanceCount",					deserializedObject.EnhanceCount.ToString(CultureInfo.InvariantCulture));
				d.Add("EnhanceIncRate",					deserializedObject.EnhanceIncRate.ToString(CultureInfo.InvariantCulture));
				d.Add("EvolveCount",					deserializedObject.EvolveCount.ToString(CultureInfo.InvariantCulture));
				d.Add("EvolveIncLevel",					deserializedObject.EvolveIncLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("EvolveReqPoint",					BaseJsonDeserializer.EncodeArray<int>(deserializedObject.EvolveReqPoint));
				d.Add("Passive",					deserializedObject.Passive.ToString(CultureInfo.InvariantCulture));
				d.Add("SkillIndex",					deserializedObject.SkillIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("SkillLevel",					deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("PassiveSkillIndex",					deserializedObject.PassiveSkillIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("PassiveSkillLevel",					deserializedObject.PassiveSkillLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("Role",					deserializedObject.Role.ToString());
				d.Add("PortraitWidth",					deserializedObject.PortraitWidth.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitHeight",					deserializedObject.PortraitHeight.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitOffsetX",					deserializedObject.PortraitOffsetX.ToString(CultureInfo.InvariantCulture));
				d.Add("PortraitOffsetY",					deserializedObject.PortraitOffsetY.ToString(CultureInfo.InvariantCulture));
				d.Add("SpineScale",					deserializedObject.SpineScale.ToString(CultureInfo.InvariantCulture));
				d.Add("CraftPenaltyExist",					deserializedObject.CraftPenaltyExist.ToString(CultureInfo.InvariantCulture));
				d.Add("EasyBindAble",					deserializedObject.EasyBindAble.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.CardDesc != null)
					d.Add("CardDesc",					deserializedObject.CardDesc);
                if(deserializedObject.Illustrator != null)
                    d.Add("Illustrator", deserializedObject.Illustrator);
                d.Add("CollectionInvisible", deserializedObject.CollectionInvisible.ToString(CultureInfo.InvariantCulture));
			}
			// Returned unserialized so a caller can embed it as a nested object inside a larger
			// dictionary before one Serialize call, as the CardEnhanceInfo encoder does with its
			// CardInfo.
			return d;
		}
	}
}
