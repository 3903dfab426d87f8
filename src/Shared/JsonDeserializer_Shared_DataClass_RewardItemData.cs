/*
 * Maps RewardItemData, which holds three ints named Count, Number and Stack, between JSON text and
 * the object. The string parser rejects non-objects and {} before the dictionary parser fills a
 * fresh instance. The encoder always writes all three values as invariant-culture strings.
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
public static class JsonDeserializer_Shared_DataClass_RewardItemData
{
	public static string GetServiceName()
	{
		// Returns an empty string, as every converter in this set does.
		return string.Empty;
	}//end GetServiceName()

	
	#region Dictionary_with_ShortProperty
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
	// The map is always empty, so both modes use the plain property names.
	Dictionary<string, string> dictionary = new Dictionary<string, string>();
	return dictionary;
	}//End GetConvertDictionary()
	#endregion Dictionary_with_ShortProperty

	#region PARSE
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardItemData deserializedObject, bool isShorten = true)
	{
		// Non-object JSON such as [1,2] fails the as cast and yields null.
		IDictionary objectDictionary = Json.Deserialize(jsonString) as IDictionary;
		// Null or an empty object returns false with a default instance rather than null.
		if(objectDictionary == null || objectDictionary.Count == 0)
		{
			deserializedObject = new Shared.DataClass.RewardItemData();
			return false;
		}
		return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
	}// End ParseJsonObject

	public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardItemData deserializedObject, bool isShorten = true)
	{
		// Creating the instance first assigns the out value on every path; the method then always
		// returns true.
		deserializedObject = new Shared.DataClass.RewardItemData();
		if(isShorten)
		{//short
			// Both branches read the same three keys.
			deserializedObject.Count =  BaseJsonDeserializer.ParseValue<int>(d, "Count");
			deserializedObject.Number =  BaseJsonDeserializer.ParseValue<int>(d, "Number");
			deserializedObject.Stack =  BaseJsonDeserializer.ParseValue<int>(d, "Stack");
		}//end if
		else
		{//general
			deserializedObject.Count =  BaseJsonDeserializer.ParseValue<int>(d, "Count");
			deserializedObject.Number =  BaseJsonDeserializer.ParseValue<int>(d, "Number");
			deserializedObject.Stack =  BaseJsonDeserializer.ParseValue<int>(d, "Stack");
		}//end else

		return true;
	}//End ParseJsonObject()
	#endregion PARSE

	#region ENCODE
	public static string EncodeJsonString(Shared.DataClass.RewardItemData deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}//End EncodeJsonString()

	public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardItemData deserializedObject, bool isShorten = true)
	{
		// null check
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null reward encodes to an empty dictionary, and its serialized form {} is refused by
		// the string parser.
		if(deserializedObject == null)
		{
			return dictionary;
		}//end if

		// With no nullable fields there are always exactly three keys; Count 3, Number 1001 and
		// Stack 0 become {"Count":"3","Number":"1001","Stack":"0"}.
		if(isShorten)
		{// For short property(only for network)
			//Basic Types
			dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Stack", deserializedObject.Stack.ToString(CultureInfo.InvariantCulture));

		}//End if
		else
		{
			//Basic Types
			dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Stack", deserializedObject.Stack.ToString(CultureInfo.InvariantCulture));
		}//End else

		// Each of the three keys is added exactly once, so Add cannot hit a duplicate.
		return dictionary;
	}//End EncodeJsonObject()
	#endregion ENCODE
}//End JsonDeserializer_Shared_DataClass_RewardItemData
}
