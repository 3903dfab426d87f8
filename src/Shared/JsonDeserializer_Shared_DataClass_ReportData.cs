/*
 * Converts ReportData objects to and from MiniJSON dictionaries and JSON text. Text is decoded by
 * Json.Deserialize into a dictionary, and the dictionary overload then reads each field through
 * BaseJsonDeserializer under a key equal to its property name. Encoding runs the other way: it
 * builds a string-keyed dictionary and hands it to Json.Serialize. Every method takes an isShorten
 * flag, but both of its branches use the same keys and GetConvertDictionary returns an empty map,
 * so full and shortened output match. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_ReportData
	{
		/// <summary>
		/// Returns an empty string, so no service name is tied to this data class.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new map on each call; the conditional block adds nothing, so the map comes back
		/// empty for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return convertDictionary;
		}

		/// <summary>
		/// Gives false and a default ReportData when the text does not decode to a non-empty
		/// dictionary; for example "{}", "null" and "[1,2]" all return false. Otherwise it returns
		/// whatever the dictionary overload below returns for the decoded object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.ReportData deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.ReportData();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Fills a new ReportData key by key and returns true whenever it finishes. It does not
		/// check for missing or mistyped keys itself, so what such keys produce is left to the
		/// BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.ReportData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.ReportData();
			if (isShorten)
			{
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.BattleType>(d, "Type");
				deserializedObject.ReportId = BaseJsonDeserializer.ParseValue<long>(d, "ReportId");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<int>(d, "MonsterNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.CurHp = BaseJsonDeserializer.ParseValue<long>(d, "CurHp");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.RegisterTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RegisterTimeMs");
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				deserializedObject.ReportLogCount = BaseJsonDeserializer.ParseValue<int>(d, "ReportLogCount");
				deserializedObject.RoleCount = BaseJsonDeserializer.ParseArray<Int16>(d, "RoleCount");
			}
			else
			{
				// This branch reads exactly the same keys as the one above, so isShorten makes no
				// difference here.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.BattleType>(d, "Type");
				deserializedObject.ReportId = BaseJsonDeserializer.ParseValue<long>(d, "ReportId");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<int>(d, "MonsterNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.CurHp = BaseJsonDeserializer.ParseValue<long>(d, "CurHp");
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<long>(d, "MaxHp");
				deserializedObject.RegisterTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RegisterTimeMs");
				deserializedObject.LimitTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LimitTimeMs");
				deserializedObject.ReportLogCount = BaseJsonDeserializer.ParseValue<int>(d, "ReportLogCount");
				deserializedObject.RoleCount = BaseJsonDeserializer.ParseArray<Int16>(d, "RoleCount");
			}
			return true;
		}

		/// <summary>
		/// A null object serializes as "{}", which the string overload of ParseJsonObject turns
		/// into false. A null therefore does not come back as a successful parse.
		/// </summary>
		public static string EncodeJsonString(global::Shared.DataClass.ReportData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Returns an empty dictionary for null input. Numbers are written as invariant-culture
		/// strings, so a CurHp of -1500 becomes "-1500" with no group separator on any locale. The
		/// enum is written as its ToString name, and LoginId is left out when null rather than
		/// written as a JSON null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.ReportData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				dictionary.Add("Type", deserializedObject.Type.ToString());
				dictionary.Add("ReportId", deserializedObject.ReportId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				dictionary.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("CurHp", deserializedObject.CurHp.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("RegisterTimeMs", deserializedObject.RegisterTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ReportLogCount", deserializedObject.ReportLogCount.ToString(CultureInfo.InvariantCulture));
				// RoleCount is added even when null; what EncodeArray produces for a null array is
				// up to that helper.
				dictionary.Add("RoleCount", BaseJsonDeserializer.EncodeArray(deserializedObject.RoleCount));
			}
			else
			{
				dictionary.Add("Type", deserializedObject.Type.ToString());
				dictionary.Add("ReportId", deserializedObject.ReportId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				dictionary.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("CurHp", deserializedObject.CurHp.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("RegisterTimeMs", deserializedObject.RegisterTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("LimitTimeMs", deserializedObject.LimitTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ReportLogCount", deserializedObject.ReportLogCount.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("RoleCount", BaseJsonDeserializer.EncodeArray(deserializedObject.RoleCount));
			}
			return dictionary;
		}
	}
}
