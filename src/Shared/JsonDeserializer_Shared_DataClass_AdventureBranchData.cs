/*
 * Converts AdventureBranchData to and from MiniJSON dictionaries and JSON text. It reads and
 * writes three integers, BranchCellX, BranchCellY and PopupId, each under a key of the same name.
 * The string overload of ParseJsonObject decodes the text and passes a non-empty object on to the
 * dictionary overload. EncodeJsonString builds the dictionary with EncodeJsonObject and then
 * serializes it. The class keeps no state, so its methods can be called in any order.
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
	public static class JsonDeserializer_Shared_DataClass_AdventureBranchData
	{
				/// <summary>
				/// Returns an empty string, so no service name is set for this type.
				/// </summary>
				public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new, empty dictionary on every call whatever the flag, because no key here
		/// differs from its property name.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AdventureBranchData deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the text does not decode to a JSON object, such as a
			// top-level array. Null and {} both return false with a default object, so callers
			// must check the result before trusting the fields.
			var dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AdventureBranchData();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AdventureBranchData deserializedObject, bool isShorten = true)
		{	
			deserializedObject = new Shared.DataClass.AdventureBranchData();
			
			// Both branches read the same keys, so isShorten changes nothing for this type.
			if (isShorten)
			{
				deserializedObject.BranchCellX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BranchCellX");
				deserializedObject.BranchCellY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BranchCellY");
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PopupId");
			}
			else
			{
				deserializedObject.BranchCellX = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BranchCellX");
				deserializedObject.BranchCellY = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BranchCellY");
				deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PopupId");
			}
	
			return true;
		}
		
				public static string EncodeJsonString(Shared.DataClass.AdventureBranchData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AdventureBranchData deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// Integers are written as JSON strings using the invariant culture, so -12 becomes
				// "-12" and no locale-specific separators appear.
				d.Add("BranchCellX", deserializedObject.BranchCellX.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BranchCellY", deserializedObject.BranchCellY.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("PopupId", deserializedObject.PopupId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("BranchCellX", deserializedObject.BranchCellX.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BranchCellY", deserializedObject.BranchCellY.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("PopupId", deserializedObject.PopupId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		
			return d;
		}
		
	}
}
