/*
 * Converts DimensionRewardData to and from MiniJSON dictionaries and JSON text. It holds a
 * MapEventType enum value and the string EventValueJsonString. The enum is read through
 * BaseJsonDeserializer.ParseEnum and written with ToString, which gives the member name for a
 * defined value. The string methods wrap the dictionary methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// Jsonをパースしてデータクラスにセットするクラス
	/// </summary>
	/// <remarks>自動生成コードです。修正しないでください</remarks>
	public static class JsonDeserializer_Shared_DataClass_DimensionRewardData
	{
				public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			return dic;
		}
		
		/// <summary>
		/// Returns false with a default object when the text is not a non-empty JSON object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.DimensionRewardData deserializedObject, bool isShorten = true)
		{
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.DimensionRewardData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.DimensionRewardData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.DimensionRewardData();
			
			if (isShorten)
			{
				// Both branches use identical keys, so isShorten has no effect for this type.
				deserializedObject.MapEventType = BaseJsonDeserializer.ParseEnum<MapEventType>(d, "MapEventType");
				deserializedObject.EventValueJsonString = BaseJsonDeserializer.ParseValue<System.String>(d, "EventValueJsonString");
			}
			else
			{
				deserializedObject.MapEventType = BaseJsonDeserializer.ParseEnum<MapEventType>(d, "MapEventType");
				deserializedObject.EventValueJsonString = BaseJsonDeserializer.ParseValue<System.String>(d, "EventValueJsonString");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.DimensionRewardData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.DimensionRewardData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			// Null input gives an empty dictionary, which serializes as {}.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// The enum is written as its name rather than its number, so renaming a
				// MapEventType member changes the JSON written here.
				d.Add("MapEventType", deserializedObject.MapEventType.ToString());
				// The event-value string is stored as-is and left out when null. It is not decoded
				// here.
				if (deserializedObject.EventValueJsonString != null) d.Add("EventValueJsonString", deserializedObject.EventValueJsonString);
			}
			else
			{
				d.Add("MapEventType", deserializedObject.MapEventType.ToString());
				if (deserializedObject.EventValueJsonString != null) d.Add("EventValueJsonString", deserializedObject.EventValueJsonString);
			}
		
			return d;
		}
		
	}
}
