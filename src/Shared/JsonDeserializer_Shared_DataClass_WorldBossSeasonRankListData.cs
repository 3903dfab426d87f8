/*
 * Converts one list element (rank, date, type text and point) between objects and MiniJSON
 * dictionaries. WorldBossSeasonRankData's deserializer uses these methods for each element of its
 * "RankList". Parsing fills a new object through ParseValue. Encoding writes the numbers as
 * invariant-culture strings and the type string only when non-null. Both isShorten branches share
 * the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			return dic;
		}

		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.WorldBossSeasonRankListData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.WorldBossSeasonRankListData();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary. Type is read here as a plain string rather than an
		/// enum, as it is in the other rank types.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.WorldBossSeasonRankListData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.WorldBossSeasonRankListData();
		
			if(isShorten)
			{
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<int>(d, "Rank");
				// Date is an int like Rank and is read with ParseValue<int>.
				deserializedObject.Date = BaseJsonDeserializer.ParseValue<int>(d, "Date");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<string>(d, "Type");
				deserializedObject.Point = BaseJsonDeserializer.ParseValue<long>(d, "Point");
			}
			else
			{
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<int>(d, "Rank");
				deserializedObject.Date = BaseJsonDeserializer.ParseValue<int>(d, "Date");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<string>(d, "Type");
				deserializedObject.Point = BaseJsonDeserializer.ParseValue<long>(d, "Point");
			}
		
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.WorldBossSeasonRankListData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.WorldBossSeasonRankListData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// Rank and Date are written as invariant-culture strings; for example, Rank 7
				// gives "7".
				d.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				d.Add("Date", deserializedObject.Date.ToString(CultureInfo.InvariantCulture));
				// A null Type is left out, so the element then has three keys instead of four.
				if(deserializedObject.Type != null)
				{
					d.Add("Type", deserializedObject.Type);
				}
				// Point is a long, so it can exceed int range and still be written exactly.
				d.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				d.Add("Date", deserializedObject.Date.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.Type != null)
				{
					d.Add("Type", deserializedObject.Type);
				}
				d.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
			}
		
			return d;
		}
	}
}
