/*
 * Converts AdventureRandomBranchData, whose only field is the integer PopupId, to and from
 * MiniJSON dictionaries and JSON text. The string methods wrap the dictionary methods.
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
	public static class JsonDeserializer_Shared_DataClass_AdventureRandomBranchData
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
		/// Any input that is not a non-empty JSON object returns false with a default-constructed
		/// object, so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureRandomBranchData deserializedObject, bool isShorten = true)
		{
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureRandomBranchData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true. Whether PopupId was present or well formed is left to
		/// BaseJsonDeserializer.ParseValue, and the flag has no effect because both branches use
		/// the same key.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AdventureRandomBranchData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.AdventureRandomBranchData();
			
			if (isShorten)
			{
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PopupId");
			}
			else
			{
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PopupId");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.AdventureRandomBranchData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureRandomBranchData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			// Null input produces an empty dictionary, so EncodeJsonString returns {} instead of
			// throwing.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// PopupId is written as a string using the invariant culture, e.g. 42 becomes
				// "42".
				d.Add("PopupId", deserializedObject.PopupId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("PopupId", deserializedObject.PopupId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		
			return d;
		}
		
	}
}
