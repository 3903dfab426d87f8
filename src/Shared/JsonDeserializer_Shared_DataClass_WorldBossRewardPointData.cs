/*
 * Maps WorldBossRewardPointData between MiniJSON data and objects. It covers Id, Point, RewardType
 * (a RewardBoxType) and RewardValue (an Int32 array). Scalars use ParseValue and ParseEnum; the
 * array goes through ParseArray when reading and EncodeArray when writing. Text input is decoded
 * by Json.Deserialize before the dictionary overload runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WorldBossRewardPointData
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
		/// Returns false with a new object when decoding yields no dictionary or an empty one.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WorldBossRewardPointData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.WorldBossRewardPointData();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Creates the result first and returns true for any dictionary.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WorldBossRewardPointData deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.WorldBossRewardPointData();
			if (isShorten)
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				deserializedObject.Point = BaseJsonDeserializer.ParseValue<Int32>(d, "Point");
				deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
				// ParseArray<Int32> turns the JSON list under RewardValue into the Int32 array
				// field.
				deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<Int32>(d, "RewardValue");
			}
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				deserializedObject.Point = BaseJsonDeserializer.ParseValue<Int32>(d, "Point");
				deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
				deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<Int32>(d, "RewardValue");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.WorldBossRewardPointData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input yields an empty dictionary; otherwise all four keys are added.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WorldBossRewardPointData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				// With invariant formatting, a Point of 250 becomes "250".
				d.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
				d.Add("RewardType", (string)deserializedObject.RewardType.ToString());
				// RewardValue is passed to EncodeArray without a null check, so the key is added
				// for every non-null object, and its content comes from EncodeArray.
				d.Add("RewardValue", BaseJsonDeserializer.EncodeArray<Int32>(deserializedObject.RewardValue));
			}
			else
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				d.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
				d.Add("RewardType", (string)deserializedObject.RewardType.ToString());
				d.Add("RewardValue", BaseJsonDeserializer.EncodeArray<Int32>(deserializedObject.RewardValue));
			}
			return d;
		}
	}
}
