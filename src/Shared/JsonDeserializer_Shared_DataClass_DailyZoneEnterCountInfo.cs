/*
 * Converts DailyZoneEnterCountInfo to and from MiniJSON data; it has four int fields: ZoneNumber,
 * LeftCount, CashCost and CashUseCount. Parsing requires text that deserializes to a non-empty
 * object and reads each key with ParseValue<int>. Encoding writes all four keys as
 * invariant-culture strings. Because no field can be null, every key is always emitted, and the
 * two isShorten branches do the same work.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo
	{
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new empty dictionary; no short-name mapping exists for this type.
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
		/// Returns false and a default instance when the text is not a non-empty JSON object, as
		/// with "{}"; otherwise returns the dictionary overload's result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.DailyZoneEnterCountInfo deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.DailyZoneEnterCountInfo();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Returns true unconditionally; missing keys are not reported to the caller.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.DailyZoneEnterCountInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.DailyZoneEnterCountInfo();

			if (isShorten == true)
			{
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<int>(d, "LeftCount");
				deserializedObject.CashCost = BaseJsonDeserializer.ParseValue<int>(d, "CashCost");
				deserializedObject.CashUseCount = BaseJsonDeserializer.ParseValue<int>(d, "CashUseCount");
		
			}
			else
			{
				// Same reads as the branch above.
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber");
				deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<int>(d, "LeftCount");
				deserializedObject.CashCost = BaseJsonDeserializer.ParseValue<int>(d, "CashCost");
				deserializedObject.CashUseCount = BaseJsonDeserializer.ParseValue<int>(d, "CashUseCount");
		
			}

			return true;
		}
		
		public static string EncodeJsonString(DataClass.DailyZoneEnterCountInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for null input. Otherwise it writes all four keys, such as
		/// LeftCount 3 and CashCost 100 as "3" and "100". Adding a key already present would make
		/// Dictionary.Add throw.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.DailyZoneEnterCountInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("LeftCount", deserializedObject.LeftCount.ToString(CultureInfo.InvariantCulture));
				d.Add("CashCost", deserializedObject.CashCost.ToString(CultureInfo.InvariantCulture));
				d.Add("CashUseCount", deserializedObject.CashUseCount.ToString(CultureInfo.InvariantCulture));
	    	}
	    	else
	    	{
	 			// Mirrors the short branch key for key.
	 			d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(CultureInfo.InvariantCulture));
	 			d.Add("LeftCount", deserializedObject.LeftCount.ToString(CultureInfo.InvariantCulture));
	 			d.Add("CashCost", deserializedObject.CashCost.ToString(CultureInfo.InvariantCulture));
	 			d.Add("CashUseCount", deserializedObject.CashUseCount.ToString(CultureInfo.InvariantCulture));
	    	}


			return d;
		}
	}
}
