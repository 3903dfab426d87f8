/*
 * Converts WorldBossRewardRankData between MiniJSON structures and objects. It covers Id, Rank,
 * MaxRank, the boolean Abs, RewardType (a RewardBoxType) and RewardValue (an Int32 array). Text
 * parsing decodes with Json.Deserialize and passes the dictionary on. Encoding builds a dictionary
 * whose scalars are invariant-culture strings and whose array goes through EncodeArray. No field
 * is optional on output, so a non-null object always encodes to six keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WorldBossRewardRankData
	{
		public static string GetServiceName() { return string.Empty; }
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
            Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false and a new default object when the decoded value is not a non-empty
		/// dictionary.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WorldBossRewardRankData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.WorldBossRewardRankData();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Returns true with a fresh instance even if keys are missing.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WorldBossRewardRankData deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.WorldBossRewardRankData();
			if (isShorten)
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<Int32>(d, "Rank");
				// Rank and MaxRank are read independently; no ordering between them is enforced
				// here.
				deserializedObject.MaxRank = BaseJsonDeserializer.ParseValue<Int32>(d, "MaxRank");
				// Abs is parsed as a Boolean, just as it is written back as text on encode.
				deserializedObject.Abs = BaseJsonDeserializer.ParseValue<Boolean>(d, "Abs");
				deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
				deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<Int32>(d, "RewardValue");
			}
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<Int32>(d, "Rank");
				deserializedObject.MaxRank = BaseJsonDeserializer.ParseValue<Int32>(d, "MaxRank");
				deserializedObject.Abs = BaseJsonDeserializer.ParseValue<Boolean>(d, "Abs");
				deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
				deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<Int32>(d, "RewardValue");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.WorldBossRewardRankData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for null input.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WorldBossRewardRankData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				d.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxRank", deserializedObject.MaxRank.ToString(CultureInfo.InvariantCulture));
				// Boolean.ToString with a culture still gives "True" or "False", so an Abs of
				// false becomes "False".
				d.Add("Abs", deserializedObject.Abs.ToString(CultureInfo.InvariantCulture));
				d.Add("RewardType", (string)deserializedObject.RewardType.ToString());
				// RewardValue is handed to EncodeArray without a check, which keeps the key
				// present in every non-null encoding.
				d.Add("RewardValue", BaseJsonDeserializer.EncodeArray<Int32>(deserializedObject.RewardValue));
			}
			else
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				d.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));
				d.Add("MaxRank", deserializedObject.MaxRank.ToString(CultureInfo.InvariantCulture));
				d.Add("Abs", deserializedObject.Abs.ToString(CultureInfo.InvariantCulture));
				d.Add("RewardType", (string)deserializedObject.RewardType.ToString());
				d.Add("RewardValue", BaseJsonDeserializer.EncodeArray<Int32>(deserializedObject.RewardValue));
			}
			return d;
		}
	}
}
