/*
 * Converts BattleData to and from MiniJSON dictionaries and JSON strings. Parsing first checks
 * that the text deserializes to a non-empty object. It then reads sixteen keys into a fresh
 * BattleData through BaseJsonDeserializer helpers. Encoding walks the same keys in the same order:
 * numbers become invariant-culture strings, enums become their names, and null strings or a null
 * OwnerCardInfo are left out. The nested OwnerCardInfo goes through the ShowCardInfo converter in
 * both directions with the caller's isShorten flag. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleData
	{
		/// <summary>
		/// Returns an empty string; no service name is attached to this type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new, empty dictionary whatever the flag, because the isPropertyToShorten
		/// branch adds no entries. No key renaming is defined for BattleData, and the short and
		/// long forms use the same key names.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDict = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
			}

			return convertDict;
		}
		
		/// <summary>
		/// Returns false with a default BattleData when the text does not deserialize to an object
		/// or the object has no keys. For example, "[]" fails the IDictionary cast and "{}" has
		/// Count 0, so both give false. Otherwise the dictionary overload's result is returned.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.BattleData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.BattleData();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always returns true once reached, and never checks which keys are present, so how a
		/// missing or mistyped entry turns out is left to each BaseJsonDeserializer helper. Both
		/// isShorten branches read identical keys with identical helpers, so the flag matters only
		/// as the value forwarded to the ShowCardInfo parser.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.BattleData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.BattleData();

			if (isShorten == true)
			{
				// ParseEnum reads Type and BgmType, while EncodeJsonObject writes them as enum
				// names via ToString, so both sides have to agree on the name form.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleType>(d, "Type");
				deserializedObject.OwnerLoginId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerLoginId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>(d, "Host");
				// The ShowCardInfo ParseJsonObject method group is passed to ParseClass together
				// with isShorten, so the nested card data follows the key form the caller chose.
				deserializedObject.OwnerCardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "OwnerCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<int>(d, "MonsterNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.CurHp = BaseJsonDeserializer.ParseValue<long>(d, "CurHp");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.RegisterTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RegisterTimeMs");
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				// RoleCount is the only array field. It is read with short elements, and
				// EncodeArray<short> writes it back with the same element type.
				deserializedObject.RoleCount = BaseJsonDeserializer.ParseArray<short>(d, "RoleCount");
				deserializedObject.UserCount = BaseJsonDeserializer.ParseValue<int>(d, "UserCount");
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseValue<string>(d, "BattleImage");
				deserializedObject.BgmType = BaseJsonDeserializer.ParseEnum<MonsterBgmType>(d, "BgmType");
				deserializedObject.BattleLogCount = BaseJsonDeserializer.ParseValue<int>(d, "BattleLogCount");
		
			}
			else
			{
				// These reads match the short branch line for line; a field added to one branch
				// must be added here too, or the two forms will diverge.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleType>(d, "Type");
				deserializedObject.OwnerLoginId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerLoginId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>(d, "Host");
				deserializedObject.OwnerCardInfo = BaseJsonDeserializer.ParseClass<DataClass.ShowCardInfo>(d, "OwnerCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<int>(d, "MonsterNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.CurHp = BaseJsonDeserializer.ParseValue<long>(d, "CurHp");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.RegisterTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RegisterTimeMs");
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				deserializedObject.RoleCount = BaseJsonDeserializer.ParseArray<short>(d, "RoleCount");
				deserializedObject.UserCount = BaseJsonDeserializer.ParseValue<int>(d, "UserCount");
				deserializedObject.BattleImage = BaseJsonDeserializer.ParseValue<string>(d, "BattleImage");
				deserializedObject.BgmType = BaseJsonDeserializer.ParseEnum<MonsterBgmType>(d, "BgmType");
				deserializedObject.BattleLogCount = BaseJsonDeserializer.ParseValue<int>(d, "BattleLogCount");
		
			}

			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject. A null BattleData therefore becomes
		/// "{}", which ParseJsonObject(string) rejects with false because the object has zero keys.
		/// </summary>
		public static string EncodeJsonString(DataClass.BattleData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Builds a dictionary ready for Json.Serialize and returns it empty for null input. Each
		/// key is added at most once per branch; Dictionary.Add throws ArgumentException on a
		/// repeated key, so a new field must not reuse an existing name.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.BattleData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				// Enums are stored by member name, not by numeric value, so renaming a BattleType
				// or MonsterBgmType member changes the JSON.
				d.Add("Type", deserializedObject.Type.ToString());
				// Null reference fields are omitted rather than written as JSON null, so output
				// may lack OwnerLoginId, Host, OwnerCardInfo or BattleImage. Value-type fields are
				// always present.
				if (deserializedObject.OwnerLoginId != null)
				{
					d.Add("OwnerLoginId", deserializedObject.OwnerLoginId);
				}
				// Numbers are written as invariant-culture strings: BattleId 9000000000 becomes
				// "9000000000" and CurHp -5 becomes "-5" whatever the thread culture. They appear
				// in the JSON as strings, not numbers.
				d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Host != null)
				{
					d.Add("Host", deserializedObject.Host);
				}
				if (deserializedObject.OwnerCardInfo != null)
				{
					// The card is encoded as its own dictionary by the ShowCardInfo converter with
					// the same isShorten flag, and serializes as a nested JSON object.
					d.Add("OwnerCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.OwnerCardInfo, isShorten));
				}
				d.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				d.Add("CurHp", deserializedObject.CurHp.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
				d.Add("RegisterTimeMs", deserializedObject.RegisterTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("RoleCount", BaseJsonDeserializer.EncodeArray<short>(deserializedObject.RoleCount));
				d.Add("UserCount", deserializedObject.UserCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.BattleImage != null)
				{
					d.Add("BattleImage", deserializedObject.BattleImage);
				}
				d.Add("BgmType", deserializedObject.BgmType.ToString());
				d.Add("BattleLogCount", deserializedObject.BattleLogCount.ToString(CultureInfo.InvariantCulture));
	    	}
	    	else
	    	{
	 			// This long-key branch writes exactly the same keys, conversions and null checks
	 			// as the branch above; a change to one has to be repeated in the other.
	 			d.Add("Type", deserializedObject.Type.ToString());
				if (deserializedObject.OwnerLoginId != null)
				{
	 	 			d.Add("OwnerLoginId", deserializedObject.OwnerLoginId);
				}
	 			d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Host != null)
				{
	 	 			d.Add("Host", deserializedObject.Host);
				}
				if (deserializedObject.OwnerCardInfo != null)
				{
	 	 			d.Add("OwnerCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.OwnerCardInfo, isShorten));
				}
	 			d.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
	 			d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
	 			d.Add("CurHp", deserializedObject.CurHp.ToString(CultureInfo.InvariantCulture));
	 			d.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
	 			d.Add("RegisterTimeMs", deserializedObject.RegisterTimeMs.ToString(CultureInfo.InvariantCulture));
	 			d.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(CultureInfo.InvariantCulture));
	 			d.Add("RoleCount", BaseJsonDeserializer.EncodeArray<short>(deserializedObject.RoleCount));
	 			d.Add("UserCount", deserializedObject.UserCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.BattleImage != null)
				{
	 	 			d.Add("BattleImage", deserializedObject.BattleImage);
				}
	 			d.Add("BgmType", deserializedObject.BgmType.ToString());
	 			d.Add("BattleLogCount", deserializedObject.BattleLogCount.ToString(CultureInfo.InvariantCulture));
	    	}


			return d;
		}
	}
}
