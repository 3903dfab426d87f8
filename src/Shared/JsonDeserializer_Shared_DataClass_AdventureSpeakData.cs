/*
 * Converts AdventureSpeakData, which holds a single integer EventValue, to and from MiniJSON
 * dictionaries and JSON text. The text methods delegate to the dictionary methods.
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
	public static class JsonDeserializer_Shared_DataClass_AdventureSpeakData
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
		/// Text that does not decode to an object with at least one key returns false with a
		/// default object. The dictionary overload is reached only in the other case.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureSpeakData deserializedObject, bool isShorten = true)
		{
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureSpeakData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AdventureSpeakData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.AdventureSpeakData();
			
			// The key is the same in both branches, so isShorten has no effect for this type.
			if (isShorten)
			{
				deserializedObject.EventValue = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EventValue");
			}
			else
			{
				deserializedObject.EventValue = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EventValue");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.AdventureSpeakData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureSpeakData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			// Returning an empty dictionary for null input lets EncodeJsonString produce {}.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// EventValue is written as invariant-culture text, e.g. -3 becomes "-3", so the
				// JSON value is a string rather than a number.
				d.Add("EventValue", deserializedObject.EventValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("EventValue", deserializedObject.EventValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		
			return d;
		}
		
	}
}
