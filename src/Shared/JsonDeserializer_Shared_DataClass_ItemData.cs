/*
 * Converts ItemData, the largest record here, between JSON and the object. It has eight numeric or
 * enum fields, one int list and seven strings. ParseJsonObject(string) deserializes the text,
 * refuses anything that is not a non-empty object, and hands the dictionary to the overload that
 * fills a fresh instance. ItemType is read with ParseEnum and written with ToString, FunctionArgs
 * goes through the array helpers, and other numbers go out as invariant-culture strings. Both
 * isShorten branches read and write the same full key names.
 */
#region USING

using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;
#endregion USING

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ItemData
{
	public static string GetServiceName()
	{
		// Always returns an empty string, as in every converter in this set.
		return string.Empty;
	}//end GetServiceName()

	
	#region Dictionary_with_ShortProperty
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
	// Always returns a new empty map, so no property has a short alias in either mode.
	Dictionary<string, string> dictionary = new Dictionary<string, string>();
	return dictionary;
	}//End GetConvertDictionary()
	#endregion Dictionary_with_ShortProperty

	#region PARSE
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ItemData deserializedObject, bool isShorten = true)
	{
		// Text that deserializes to an array, a scalar or null fails the as cast and leaves
		// objectDictionary null.
		IDictionary objectDictionary = Json.Deserialize(jsonString) as IDictionary;
		// An object with no keys is refused as well, so {} returns false along with a default
		// ItemData.
		if(objectDictionary == null || objectDictionary.Count == 0)
		{
			deserializedObject = new Shared.DataClass.ItemData();
			return false;
		}
		return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
	}// End ParseJsonObject

	public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ItemData deserializedObject, bool isShorten = true)
	{
		// The instance exists before any read, so the out value is always assigned even if the
		// dictionary lacks every key.
		deserializedObject = new Shared.DataClass.ItemData();
		// Both branches perform the same fifteen reads, so isShorten does not change the result.
		if(isShorten)
		{//short
			deserializedObject.Number =  BaseJsonDeserializer.ParseValue<int>(d, "Number");
			deserializedObject.Cash =  BaseJsonDeserializer.ParseValue<int>(d, "Cash");
			// ItemType goes through ParseEnum instead of ParseValue; this is the read side of the
			// encoder writing the enum with ToString.
			deserializedObject.ItemType =  BaseJsonDeserializer.ParseEnum<Shared.DataClass.ItemType>(d, "ItemType");
			// FunctionArgs is the only list field and is read as an int array.
			deserializedObject.FunctionArgs =  BaseJsonDeserializer.ParseArray<int>(d, "FunctionArgs");
			deserializedObject.Usable =  BaseJsonDeserializer.ParseValue<int>(d, "Usable");
			deserializedObject.MaxStack =  BaseJsonDeserializer.ParseValue<int>(d, "MaxStack");
			deserializedObject.ItemOrder =  BaseJsonDeserializer.ParseValue<int>(d, "ItemOrder");
			deserializedObject.Cost =  BaseJsonDeserializer.ParseValue<int>(d, "Cost");
			deserializedObject.Name =  BaseJsonDeserializer.ParseValue<string>(d, "Name");
			deserializedObject.NameForPopup =  BaseJsonDeserializer.ParseValue<string>(d, "NameForPopup");
			deserializedObject.Desc =  BaseJsonDeserializer.ParseValue<string>(d, "Desc");
			deserializedObject.NortatorItemId =  BaseJsonDeserializer.ParseValue<string>(d, "NortatorItemId");
			deserializedObject.Icon =  BaseJsonDeserializer.ParseValue<string>(d, "Icon");
			deserializedObject.ResultText =  BaseJsonDeserializer.ParseValue<string>(d, "ResultText");
			deserializedObject.ArgText =  BaseJsonDeserializer.ParseValue<string>(d, "ArgText");
		}//end if
		else
		{//general
			deserializedObject.Number =  BaseJsonDeserializer.ParseValue<int>(d, "Number");
			deserializedObject.Cash =  BaseJsonDeserializer.ParseValue<int>(d, "Cash");
			deserializedObject.ItemType =  BaseJsonDeserializer.ParseEnum<Shared.DataClass.ItemType>(d, "ItemType");
			deserializedObject.FunctionArgs =  BaseJsonDeserializer.ParseArray<int>(d, "FunctionArgs");
			deserializedObject.Usable =  BaseJsonDeserializer.ParseValue<int>(d, "Usable");
			deserializedObject.MaxStack =  BaseJsonDeserializer.ParseValue<int>(d, "MaxStack");
			deserializedObject.ItemOrder =  BaseJsonDeserializer.ParseValue<int>(d, "ItemOrder");
			deserializedObject.Cost =  BaseJsonDeserializer.ParseValue<int>(d, "Cost");
			deserializedObject.Name =  BaseJsonDeserializer.ParseValue<string>(d, "Name");
			deserializedObject.NameForPopup =  BaseJsonDeserializer.ParseValue<string>(d, "NameForPopup");
			deserializedObject.Desc =  BaseJsonDeserializer.ParseValue<string>(d, "Desc");
			deserializedObject.NortatorItemId =  BaseJsonDeserializer.ParseValue<string>(d, "NortatorItemId");
			deserializedObject.Icon =  BaseJsonDeserializer.ParseValue<string>(d, "Icon");
			deserializedObject.ResultText =  BaseJsonDeserializer.ParseValue<string>(d, "ResultText");
			deserializedObject.ArgText =  BaseJsonDeserializer.ParseValue<string>(d, "ArgText");
		}//end else

		// This overload never returns false; rejecting empty input happens only in the string
		// overload.
		return true;
	}//End ParseJsonObject()
	#endregion PARSE

	#region ENCODE
	public static string EncodeJsonString(Shared.DataClass.ItemData deserializedObject, bool isShorten = true)
	{
		// Serializes whatever EncodeJsonObject builds, so a null item becomes {}.
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}//End EncodeJsonString()

	public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ItemData deserializedObject, bool isShorten = true)
	{
		// null check
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null item returns an empty dictionary instead of throwing.
		if(deserializedObject == null)
		{
			return dictionary;
		}//end if

		// Both branches emit the same keys with the same conversions.
		if(isShorten)
		{// For short property(only for network)
			//Basic Types
			dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			// Cash 250 is written as the string "250" in invariant culture, with no
			// locale-specific digits or separators.
			dictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			// Enum ToString writes the member name, or the underlying number when the value
			// matches no defined member.
			dictionary.Add("ItemType", deserializedObject.ItemType.ToString());
			// FunctionArgs is added even when null; the value stored for it is whatever
			// EncodeArray returns.
			dictionary.Add("FunctionArgs", BaseJsonDeserializer.EncodeArray(deserializedObject.FunctionArgs));
			dictionary.Add("Usable", deserializedObject.Usable.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("MaxStack", deserializedObject.MaxStack.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ItemOrder", deserializedObject.ItemOrder.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Cost", deserializedObject.Cost.ToString(CultureInfo.InvariantCulture));
			// The seven string fields are written only when non-null, while the eight other keys
			// are always present, so an encoded item has between 8 and 15 keys.
			if(deserializedObject.Name != null)
				dictionary.Add("Name", deserializedObject.Name);
			if(deserializedObject.NameForPopup != null)
				dictionary.Add("NameForPopup", deserializedObject.NameForPopup);
			if(deserializedObject.Desc != null)
				dictionary.Add("Desc", deserializedObject.Desc);
			if(deserializedObject.NortatorItemId != null)
				dictionary.Add("NortatorItemId", deserializedObject.NortatorItemId);
			if(deserializedObject.Icon != null)
				dictionary.Add("Icon", deserializedObject.Icon);
			if(deserializedObject.ResultText != null)
				dictionary.Add("ResultText", deserializedObject.ResultText);
			if(deserializedObject.ArgText != null)
				dictionary.Add("ArgText", deserializedObject.ArgText);

		}//End if
		else
		{
			//Basic Types
			dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ItemType", deserializedObject.ItemType.ToString());
			dictionary.Add("FunctionArgs", BaseJsonDeserializer.EncodeArray(deserializedObject.FunctionArgs));
			dictionary.Add("Usable", deserializedObject.Usable.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("MaxStack", deserializedObject.MaxStack.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ItemOrder", deserializedObject.ItemOrder.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Cost", deserializedObject.Cost.ToString(CultureInfo.InvariantCulture));
			if(deserializedObject.Name != null)
				dictionary.Add("Name", deserializedObject.Name);
			if(deserializedObject.NameForPopup != null)
				dictionary.Add("NameForPopup", deserializedObject.NameForPopup);
			if(deserializedObject.Desc != null)
				dictionary.Add("Desc", deserializedObject.Desc);
			if(deserializedObject.NortatorItemId != null)
				dictionary.Add("NortatorItemId", deserializedObject.NortatorItemId);
			if(deserializedObject.Icon != null)
				dictionary.Add("Icon", deserializedObject.Icon);
			if(deserializedObject.ResultText != null)
				dictionary.Add("ResultText", deserializedObject.ResultText);
			if(deserializedObject.ArgText != null)
				dictionary.Add("ArgText", deserializedObject.ArgText);
		}//End else

		// Each key is added once per call, so Dictionary.Add never meets a duplicate and throws.
		return dictionary;
	}//End EncodeJsonObject()
	#endregion ENCODE
}//End JsonDeserializer_Shared_DataClass_ItemData
}
