/*
 * Converts EventPremiumSaleData between JSON text, MiniJSON dictionaries and the object.
 * ParseJsonObject(string) rejects anything that is not a non-empty JSON object. The dictionary
 * overload then reads six keys into a fresh instance. EncodeJsonString wraps EncodeJsonObject,
 * which writes every number as an invariant-culture string and leaves out Name when it is null.
 */
#region USING

using System.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;
#endregion USING

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_EventPremiumSaleData
{
	public static string GetServiceName()
	{
		// Like every converter in this set, this returns an empty string.
		return string.Empty;
	}//end GetServiceName()

	
	#region Dictionary_with_ShortProperty
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
	// The flag is ignored and the map is always empty, so property names stay unshortened in both
	// modes.
	Dictionary<string, string> dictionary = new Dictionary<string, string>();
	return dictionary;
	}//End GetConvertDictionary()
	#endregion Dictionary_with_ShortProperty

	#region PARSE
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.EventPremiumSaleData deserializedObject, bool isShorten = true)
	{
		// The as cast gives null for any JSON value that is not an object, such as a list or a
		// plain string.
		IDictionary objectDictionary = Json.Deserialize(jsonString) as IDictionary;
		// Both null and {} return false with a default instance, so callers can read the out value
		// without a null check.
		if(objectDictionary == null || objectDictionary.Count == 0)
		{
			deserializedObject = new Shared.DataClass.EventPremiumSaleData();
			return false;
		}
		return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
	}// End ParseJsonObject

	public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.EventPremiumSaleData deserializedObject, bool isShorten = true)
	{
		// The fresh instance guarantees the out value on every path; this overload returns true
		// whenever the reads complete.
		deserializedObject = new Shared.DataClass.EventPremiumSaleData();
		if(isShorten)
		{//short
			deserializedObject.Cash =  BaseJsonDeserializer.ParseValue<int>(d, "Cash");
			deserializedObject.Count =  BaseJsonDeserializer.ParseValue<int>(d, "Count");
			deserializedObject.Index =  BaseJsonDeserializer.ParseValue<int>(d, "Index");
			deserializedObject.Name =  BaseJsonDeserializer.ParseValue<string>(d, "Name");
			// StartTime and EndTime are read as long, so a value such as 5000000000, which is
			// beyond the int range, still fits.
			deserializedObject.StartTime =  BaseJsonDeserializer.ParseValue<long>(d, "StartTime");
			deserializedObject.EndTime =  BaseJsonDeserializer.ParseValue<long>(d, "EndTime");
		}//end if
		else
		{//general
			deserializedObject.Cash =  BaseJsonDeserializer.ParseValue<int>(d, "Cash");
			deserializedObject.Count =  BaseJsonDeserializer.ParseValue<int>(d, "Count");
			deserializedObject.Index =  BaseJsonDeserializer.ParseValue<int>(d, "Index");
			deserializedObject.Name =  BaseJsonDeserializer.ParseValue<string>(d, "Name");
			deserializedObject.StartTime =  BaseJsonDeserializer.ParseValue<long>(d, "StartTime");
			deserializedObject.EndTime =  BaseJsonDeserializer.ParseValue<long>(d, "EndTime");
		}//end else

		return true;
	}//End ParseJsonObject()
	#endregion PARSE

	#region ENCODE
	public static string EncodeJsonString(Shared.DataClass.EventPremiumSaleData deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}//End EncodeJsonString()

	public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.EventPremiumSaleData deserializedObject, bool isShorten = true)
	{
		// null check
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null instance gives an empty dictionary, which serializes to {} and is then refused by
		// the string parser.
		if(deserializedObject == null)
		{
			return dictionary;
		}//end if

		// The short and general branches write identical keys and values.
		if(isShorten)
		{// For short property(only for network)
			//Basic Types
			dictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			// Numbers are written in invariant culture, so Count 1500 becomes "1500" with no group
			// separator, whatever the machine's locale.
			dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			// Name is the only key that can be missing: when it is null its entry is skipped
			// rather than written as null.
			if(deserializedObject.Name != null)
				dictionary.Add("Name", deserializedObject.Name);
			// The long times use the same string form, so 1700000000 is written as "1700000000".
			dictionary.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));

		}//End if
		else
		{
			//Basic Types
			dictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			if(deserializedObject.Name != null)
				dictionary.Add("Name", deserializedObject.Name);
			dictionary.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
		}//End else

		return dictionary;
	}//End EncodeJsonObject()
	#endregion ENCODE
}//End JsonDeserializer_Shared_DataClass_EventPremiumSaleData
}
