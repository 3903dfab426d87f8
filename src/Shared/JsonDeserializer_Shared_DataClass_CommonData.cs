/*
 * Converts CommonData to and from MiniJSON dictionaries and JSON text. It covers two string
 * fields, ElementId and Json, and two arrays, RegInt read as doubles and RegStr read as strings.
 * The strings go through BaseJsonDeserializer.ParseValue and the arrays through ParseArray without
 * an item converter. Encoding uses the matching EncodeArray overload, and the text entry points
 * wrap the dictionary ones.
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
	public static class JsonDeserializer_Shared_DataClass_CommonData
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
		
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CommonData deserializedObject, bool isShorten = true)
		{
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.CommonData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true with a new object, and both isShorten branches read the same four
		/// keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CommonData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.CommonData();
			
			if (isShorten)
			{
				deserializedObject.ElementId = BaseJsonDeserializer.ParseValue<System.String>(d, "ElementId");
				// RegInt is parsed as a System.Double array.
				deserializedObject.RegInt = BaseJsonDeserializer.ParseArray<System.Double>(d, "RegInt");
				deserializedObject.RegStr = BaseJsonDeserializer.ParseArray<System.String>(d, "RegStr");
				// Json is kept as a plain string, and any JSON text inside it is not parsed into
				// objects here.
				deserializedObject.Json = BaseJsonDeserializer.ParseValue<System.String>(d, "Json");
			}
			else
			{
				deserializedObject.ElementId = BaseJsonDeserializer.ParseValue<System.String>(d, "ElementId");
				deserializedObject.RegInt = BaseJsonDeserializer.ParseArray<System.Double>(d, "RegInt");
				deserializedObject.RegStr = BaseJsonDeserializer.ParseArray<System.String>(d, "RegStr");
				deserializedObject.Json = BaseJsonDeserializer.ParseValue<System.String>(d, "Json");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.CommonData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CommonData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// Strings are added only when non-null, so a null ElementId or Json leaves its key
				// out.
				if (deserializedObject.ElementId != null) d.Add("ElementId", deserializedObject.ElementId);
				// Both arrays are always added, even when null. Their elements are written by
				// EncodeArray without a per-item encoder.
				d.Add("RegInt", BaseJsonDeserializer.EncodeArray(deserializedObject.RegInt));
				d.Add("RegStr", BaseJsonDeserializer.EncodeArray(deserializedObject.RegStr));
				// Json stays a string value, so MiniJSON serializes it as a quoted, escaped string
				// inside the outer object.
				if (deserializedObject.Json != null) d.Add("Json", deserializedObject.Json);
			}
			else
			{
				if (deserializedObject.ElementId != null) d.Add("ElementId", deserializedObject.ElementId);
				d.Add("RegInt", BaseJsonDeserializer.EncodeArray(deserializedObject.RegInt));
				d.Add("RegStr", BaseJsonDeserializer.EncodeArray(deserializedObject.RegStr));
				if (deserializedObject.Json != null) d.Add("Json", deserializedObject.Json);
			}
		
			return d;
		}
		
	}
}
