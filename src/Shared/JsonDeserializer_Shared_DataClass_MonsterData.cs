/*
 * Converts between MonsterData objects and MiniJSON dictionaries across 31 fields: integers,
 * longs, strings, one enum and several typed arrays. String input is deserialized and checked for
 * a non-empty top-level object, then passed to the dictionary overload. That overload fills a new
 * MonsterData key by key through the BaseJsonDeserializer helpers. EncodeJsonObject does the
 * reverse, and EncodeJsonString serializes its result. The isShorten flag picks one of two
 * branches in each direction, but the branches list identical key names, so the flag does not
 * change what this converter reads or writes.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared.DataClass;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_MonsterData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Both branches are empty, so the result is a new empty dictionary for either flag value,
		/// and a lookup of any property name in it finds nothing.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dicConvert = new Dictionary<string, string>();

			if(isPropertyToShorten){}
			else{}

			return dicConvert;
		}

		/// <summary>
		/// Returns false, with a default MonsterData, when the JSON text does not decode to an
		/// object with at least one key. Otherwise it returns the dictionary overload's result,
		/// which is true.
		/// </summary>
		static public bool ParseJsonObject(string jsonString, out MonsterData deserializedObject, bool isShorten = true)
		{
			// A top-level JSON array or scalar fails this IDictionary cast and leaves d null.
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;

			// For example, "[1,2]" gives a null d and "{}" gives a count of 0, so both take this
			// failure branch.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new MonsterData();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Reads the keys into a new instance and returns true unconditionally; any handling of
		/// absent or mistyped keys lives in the BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out MonsterData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new MonsterData();

			// Both branches perform the same 31 reads, so a change to a key name or type has to be
			// made in both, or the two flag values will start to differ.
			if(isShorten)
			{
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.FamilyName = BaseJsonDeserializer.ParseValue<string>(d, "FamilyName");
				deserializedObject.GivenName = BaseJsonDeserializer.ParseValue<string>(d, "GivenName");
				deserializedObject.Sex = BaseJsonDeserializer.ParseValue<int>(d, "Sex");
				deserializedObject.Faction = BaseJsonDeserializer.ParseValue<int>(d, "Faction");
				// The two limit-time values and the two NormalHp values are read as long rather
				// than int, which matches the long values that EncodeJsonObject writes back out
				// for them.
				deserializedObject.LimitTimeMsBase = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMsBase");
				deserializedObject.LimitTimeMsOffset = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMsOffset");
				deserializedObject.NormalHpv1 = BaseJsonDeserializer.ParseValue<long>(d, "NormalHpv1");
				deserializedObject.NormalHpv2 = BaseJsonDeserializer.ParseValue<long>(d, "NormalHpv2");
				deserializedObject.NormalAtkv1 = BaseJsonDeserializer.ParseValue<int>(d, "NormalAtkv1");
				deserializedObject.NormalAtkv2 = BaseJsonDeserializer.ParseValue<int>(d, "NormalAtkv2");
				deserializedObject.ImageIndex = BaseJsonDeserializer.ParseValue<int>(d, "ImageIndex");
				deserializedObject.ImageGrade = BaseJsonDeserializer.ParseValue<int>(d, "ImageGrade");
				deserializedObject.ImageWidth = BaseJsonDeserializer.ParseValue<int>(d, "ImageWidth");
				deserializedObject.ImageHeight = BaseJsonDeserializer.ParseValue<int>(d, "ImageHeight");
				deserializedObject.ImageOffsetX = BaseJsonDeserializer.ParseValue<int>(d, "ImageOffsetX");
				deserializedObject.ImageOffsetY = BaseJsonDeserializer.ParseValue<int>(d, "ImageOffsetY");
				// BgmType is read through ParseEnum into a MonsterBgmType, the counterpart of the
				// enum ToString used when encoding.
				deserializedObject.BgmType = BaseJsonDeserializer.ParseEnum<MonsterBgmType>(d, "BgmType");
				// Array keys go through ParseArray with an explicit element type: string for
				// BattleImage, float for SpineScale, and int for SpineOffset, Role and the three
				// RoleDesc lists.
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseArray<string>(d, "BattleImage");
				deserializedObject.SpineResource = BaseJsonDeserializer.ParseValue<string>(d, "SpineResource");
				deserializedObject.SpineScale = BaseJsonDeserializer.ParseArray<float>(d, "SpineScale");
				deserializedObject.SpineOffset = BaseJsonDeserializer.ParseArray<int>(d, "SpineOffset");
				deserializedObject.AiScript = BaseJsonDeserializer.ParseValue<string>(d, "AiScript");
				deserializedObject.Role = BaseJsonDeserializer.ParseArray<int>(d, "Role");
				deserializedObject.RoleDescTanker = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescTanker");
				deserializedObject.RoleDescHealer = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescHealer");
				deserializedObject.RoleDescDealer = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescDealer");
				deserializedObject.HardModeCategory = BaseJsonDeserializer.ParseValue<int>(d, "HardModeCategory");
				deserializedObject.HardModeGrade = BaseJsonDeserializer.ParseValue<int>(d, "HardModeGrade");
				deserializedObject.NormalRewardDesc = BaseJsonDeserializer.ParseValue<string>(d, "NormalRewardDesc");
				deserializedObject.SpecialRewardDesc = BaseJsonDeserializer.ParseValue<string>(d, "SpecialRewardDesc");
			}
			else
			{
				// This branch mirrors the isShorten branch line for line, with the same keys,
				// types and order.
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.FamilyName = BaseJsonDeserializer.ParseValue<string>(d, "FamilyName");
				deserializedObject.GivenName = BaseJsonDeserializer.ParseValue<string>(d, "GivenName");
				deserializedObject.Sex = BaseJsonDeserializer.ParseValue<int>(d, "Sex");
				deserializedObject.Faction = BaseJsonDeserializer.ParseValue<int>(d, "Faction");
				deserializedObject.LimitTimeMsBase = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMsBase");
				deserializedObject.LimitTimeMsOffset = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMsOffset");
				deserializedObject.NormalHpv1 = BaseJsonDeserializer.ParseValue<long>(d, "NormalHpv1");
				deserializedObject.NormalHpv2 = BaseJsonDeserializer.ParseValue<long>(d, "NormalHpv2");
				deserializedObject.NormalAtkv1 = BaseJsonDeserializer.ParseValue<int>(d, "NormalAtkv1");
				deserializedObject.NormalAtkv2 = BaseJsonDeserializer.ParseValue<int>(d, "NormalAtkv2");
				deserializedObject.ImageIndex = BaseJsonDeserializer.ParseValue<int>(d, "ImageIndex");
				deserializedObject.ImageGrade = BaseJsonDeserializer.ParseValue<int>(d, "ImageGrade");
				deserializedObject.ImageWidth = BaseJsonDeserializer.ParseValue<int>(d, "ImageWidth");
				deserializedObject.ImageHeight = BaseJsonDeserializer.ParseValue<int>(d, "ImageHeight");
				deserializedObject.ImageOffsetX = BaseJsonDeserializer.ParseValue<int>(d, "ImageOffsetX");
				deserializedObject.ImageOffsetY = BaseJsonDeserializer.ParseValue<int>(d, "ImageOffsetY");
				deserializedObject.BgmType = BaseJsonDeserializer.ParseEnum<MonsterBgmType>(d, "BgmType");
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseArray<string>(d, "BattleImage");
				deserializedObject.SpineResource = BaseJsonDeserializer.ParseValue<string>(d, "SpineResource");
				deserializedObject.SpineScale = BaseJsonDeserializer.ParseArray<float>(d, "SpineScale");
				deserializedObject.SpineOffset = BaseJsonDeserializer.ParseArray<int>(d, "SpineOffset");
				deserializedObject.AiScript = BaseJsonDeserializer.ParseValue<string>(d, "AiScript");
				deserializedObject.Role = BaseJsonDeserializer.ParseArray<int>(d, "Role");
				deserializedObject.RoleDescTanker = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescTanker");
				deserializedObject.RoleDescHealer = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescHealer");
				deserializedObject.RoleDescDealer = BaseJsonDeserializer.ParseArray<int>(d, "RoleDescDealer");
				deserializedObject.HardModeCategory = BaseJsonDeserializer.ParseValue<int>(d, "HardModeCategory");
				deserializedObject.HardModeGrade = BaseJsonDeserializer.ParseValue<int>(d, "HardModeGrade");
				deserializedObject.NormalRewardDesc = BaseJsonDeserializer.ParseValue<string>(d, "NormalRewardDesc");
				deserializedObject.SpecialRewardDesc = BaseJsonDeserializer.ParseValue<string>(d, "SpecialRewardDesc");
			}
			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject, so a null monster yields "{}", which
		/// the string ParseJsonObject then rejects with false.
		/// </summary>
		public static string EncodeJsonString(MonsterData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds one entry per field, adding keys in the same sequence the parser reads them, and
		/// each key is added at most once, so Dictionary.Add never meets a duplicate.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(MonsterData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null monster gives an empty dictionary instead of an exception.
			if (deserializedObject == null){ return d;}
			if (isShorten){
				// Integer and long fields are stored as invariant-culture strings, so a Number of
				// 7 is written as the JSON string "7" and a LimitTimeMsBase of -1 as "-1", not as
				// bare JSON numbers.
				d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				// Strings are added only when non-null, so a null FamilyName produces no key at
				// all rather than a JSON null; an empty string is still written.
				if (deserializedObject.FamilyName != null){
					d.Add("FamilyName", deserializedObject.FamilyName);
				}
				if (deserializedObject.GivenName != null){
					d.Add("GivenName", deserializedObject.GivenName);
				}
				d.Add("Sex", deserializedObject.Sex.ToString(CultureInfo.InvariantCulture));
				d.Add("Faction", deserializedObject.Faction.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitTimeMsBase", deserializedObject.LimitTimeMsBase.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitTimeMsOffset", deserializedObject.LimitTimeMsOffset.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalHpv1", deserializedObject.NormalHpv1.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalHpv2", deserializedObject.NormalHpv2.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalAtkv1", deserializedObject.NormalAtkv1.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalAtkv2", deserializedObject.NormalAtkv2.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageIndex", deserializedObject.ImageIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageGrade", deserializedObject.ImageGrade.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageWidth", deserializedObject.ImageWidth.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageHeight", deserializedObject.ImageHeight.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageOffsetX", deserializedObject.ImageOffsetX.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageOffsetY", deserializedObject.ImageOffsetY.ToString(CultureInfo.InvariantCulture));
				// The enum is converted with ToString and no culture argument, which for a defined
				// member gives its name rather than its numeric value.
				d.Add("BgmType", deserializedObject.BgmType.ToString());
				// Array fields get a key even when the array is null; what is stored for a null
				// array is up to EncodeArray.
				d.Add("BattleImage", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.BattleImage));
				if (deserializedObject.SpineResource != null){
					d.Add("SpineResource", deserializedObject.SpineResource);
				}
				// SpineScale is the only float array, while SpineOffset and the four role arrays
				// go through EncodeArray<int>.
				d.Add("SpineScale", BaseJsonDeserializer.EncodeArray<float>(deserializedObject.SpineScale));
				d.Add("SpineOffset", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SpineOffset));
				if (deserializedObject.AiScript != null){
					d.Add("AiScript", deserializedObject.AiScript);
				}
				d.Add("Role", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Role));
				d.Add("RoleDescTanker", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescTanker));
				d.Add("RoleDescHealer", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescHealer));
				d.Add("RoleDescDealer", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescDealer));
				d.Add("HardModeCategory", deserializedObject.HardModeCategory.ToString(CultureInfo.InvariantCulture));
				d.Add("HardModeGrade", deserializedObject.HardModeGrade.ToString(CultureInfo.InvariantCulture));
				// The six string fields are the only optional keys, so the dictionary holds
				// between 25 entries, when all six are null, and 31, when all are set.
				if (deserializedObject.NormalRewardDesc != null){
					d.Add("NormalRewardDesc", deserializedObject.NormalRewardDesc);
				}
				if (deserializedObject.SpecialRewardDesc != null){
					d.Add("SpecialRewardDesc", deserializedObject.SpecialRewardDesc);
				}
			}
			else{
				// The else branch adds exactly the keys of the isShorten branch in the same order,
				// so both flag values produce the same dictionary.
				d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.FamilyName != null){
					d.Add("FamilyName", deserializedObject.FamilyName);
				}
				if (deserializedObject.GivenName != null){
					d.Add("GivenName", deserializedObject.GivenName);
				}
				d.Add("Sex", deserializedObject.Sex.ToString(CultureInfo.InvariantCulture));
				d.Add("Faction", deserializedObject.Faction.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitTimeMsBase", deserializedObject.LimitTimeMsBase.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitTimeMsOffset", deserializedObject.LimitTimeMsOffset.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalHpv1", deserializedObject.NormalHpv1.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalHpv2", deserializedObject.NormalHpv2.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalAtkv1", deserializedObject.NormalAtkv1.ToString(CultureInfo.InvariantCulture));
				d.Add("NormalAtkv2", deserializedObject.NormalAtkv2.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageIndex", deserializedObject.ImageIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageGrade", deserializedObject.ImageGrade.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageWidth", deserializedObject.ImageWidth.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageHeight", deserializedObject.ImageHeight.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageOffsetX", deserializedObject.ImageOffsetX.ToString(CultureInfo.InvariantCulture));
				d.Add("ImageOffsetY", deserializedObject.ImageOffsetY.ToString(CultureInfo.InvariantCulture));
				d.Add("BgmType", deserializedObject.BgmType.ToString());
				d.Add("BattleImage", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.BattleImage));
				if (deserializedObject.SpineResource != null){
					d.Add("SpineResource", deserializedObject.SpineResource);
				}
				d.Add("SpineScale", BaseJsonDeserializer.EncodeArray<float>(deserializedObject.SpineScale));
				d.Add("SpineOffset", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SpineOffset));
				if (deserializedObject.AiScript != null){
					d.Add("AiScript", deserializedObject.AiScript);
				}
				d.Add("Role", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Role));
				d.Add("RoleDescTanker", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescTanker));
				d.Add("RoleDescHealer", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescHealer));
				d.Add("RoleDescDealer", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RoleDescDealer));
				d.Add("HardModeCategory", deserializedObject.HardModeCategory.ToString(CultureInfo.InvariantCulture));
				d.Add("HardModeGrade", deserializedObject.HardModeGrade.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.NormalRewardDesc != null){
					d.Add("NormalRewardDesc", deserializedObject.NormalRewardDesc);
				}
				if (deserializedObject.SpecialRewardDesc != null){
					d.Add("SpecialRewardDesc", deserializedObject.SpecialRewardDesc);
				}
			}
			return d;
		}
	}
}
