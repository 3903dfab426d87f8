/*
 * Handles an object made of a list of WorldBossSeasonRankListData entries plus an index and a
 * total. The list goes through BaseJsonDeserializer.ParseArray and EncodeArray, with the element
 * deserializer's ParseJsonObject and EncodeJsonObject passed as delegates, so that class converts
 * each element. The scalars use ParseValue when read and invariant-culture strings when written.
 * Both isShorten branches are the same.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData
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

		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.WorldBossSeasonRankData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.WorldBossSeasonRankData();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary; parsing the list elements is left to ParseArray and the
		/// element parser.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.WorldBossSeasonRankData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.WorldBossSeasonRankData();
		
			if(isShorten)
			{
				// isShorten is passed on, so each list element is read in the same mode as the
				// parent.
				deserializedObject.RankList = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.WorldBossSeasonRankListData>(d, "RankList", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData.ParseJsonObject);
				deserializedObject.CurrentIndex = BaseJsonDeserializer.ParseValue<int>(d, "CurrentIndex");
				deserializedObject.TotalPoint = BaseJsonDeserializer.ParseValue<long>(d, "TotalPoint");
			}
			else
			{
				deserializedObject.RankList = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.WorldBossSeasonRankListData>(d, "RankList", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData.ParseJsonObject);
				deserializedObject.CurrentIndex = BaseJsonDeserializer.ParseValue<int>(d, "CurrentIndex");
				deserializedObject.TotalPoint = BaseJsonDeserializer.ParseValue<long>(d, "TotalPoint");
			}
		
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.WorldBossSeasonRankData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		public static System.Collections.Generic.Dictionary<string,object> EncodeJsonObject(global::Shared.DataClass.WorldBossSeasonRankData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// RankList is added with no null check, unlike the optional strings in the other
				// types, so the key is present whenever the object is non-null.
				d.Add("RankList", BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.WorldBossSeasonRankListData>(deserializedObject.RankList, isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData.EncodeJsonObject));
				// CurrentIndex (int) and TotalPoint (long) are written as invariant-culture
				// strings; for example, 2 and 90000 give "2" and "90000".
				d.Add("CurrentIndex", deserializedObject.CurrentIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("TotalPoint", deserializedObject.TotalPoint.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("RankList", BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.WorldBossSeasonRankListData>(deserializedObject.RankList, isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData.EncodeJsonObject));
				d.Add("CurrentIndex", deserializedObject.CurrentIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("TotalPoint", deserializedObject.TotalPoint.ToString(CultureInfo.InvariantCulture));
			}
		
			return d;
		}
	}
}
