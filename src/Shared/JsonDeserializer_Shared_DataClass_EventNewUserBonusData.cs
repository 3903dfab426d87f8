/*
 * Converts EventNewUserBonusData between JSON text, MiniJSON dictionaries and the object, in both
 * directions. Parsing turns the string into an IDictionary and then fills a fresh instance field
 * by field. The nested RewardInfos list is handed to the EventComebackBonusReward converter.
 * Encoding runs the other way: EncodeJsonObject builds a string-keyed dictionary and
 * EncodeJsonString serializes it. The isShorten flag is passed into every call, but both of its
 * branches here use the same full key names.
 */
#region USING

using System.Collections;
using System.Collections.Generic;
using MiniJSON;

using Shared;
using Shared.DataClass;
#endregion USING

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_EventNewUserBonusData
{
	public static string GetServiceName()
	{
		// Every converter in this set returns an empty string here.
		return string.Empty;
	}//end GetServiceName()

	
	#region Dictionary_with_ShortProperty
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
	// Returns a new empty map on every call, whatever isPropertyToShorten is, so no key is renamed
	// between the short and general forms.
	Dictionary<string, string> dictionary = new Dictionary<string, string>();
	return dictionary;
	}//End GetConvertDictionary()
	#endregion Dictionary_with_ShortProperty

	#region PARSE
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.EventNewUserBonusData deserializedObject, bool isShorten = true)
	{
		// The as cast yields null when the JSON text is not an object, for example an array or a
		// bare number.
		IDictionary objectDictionary = Json.Deserialize(jsonString) as IDictionary;
		// An empty object {} also counts as failure. EncodeJsonString produces exactly that for a
		// null instance, so that output never parses back as success.
		if(objectDictionary == null || objectDictionary.Count == 0)
		{
			deserializedObject = new Shared.DataClass.EventNewUserBonusData();
			return false;
		}
		return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
	}// End ParseJsonObject

	public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.EventNewUserBonusData deserializedObject, bool isShorten = true)
	{
		// Created before any key is read, so the out value is set on every path and this overload
		// never reports failure itself.
		deserializedObject = new Shared.DataClass.EventNewUserBonusData();
		if(isShorten)
		{//short
			deserializedObject.Title =  BaseJsonDeserializer.ParseValue<string>(d, "Title");
			deserializedObject.Desc =  BaseJsonDeserializer.ParseValue<string>(d, "Desc");
			// The nested parser is passed as a delegate and gets the same isShorten flag, so the
			// whole tree is read in one mode.
			deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventComebackBonusReward>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.ParseJsonObject);
			deserializedObject.CardNumber =  BaseJsonDeserializer.ParseArray<int>(d, "CardNumber");
		}//end if
		else
		{//general
			deserializedObject.Title =  BaseJsonDeserializer.ParseValue<string>(d, "Title");
			deserializedObject.Desc =  BaseJsonDeserializer.ParseValue<string>(d, "Desc");
			deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventComebackBonusReward>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.ParseJsonObject);
			deserializedObject.CardNumber =  BaseJsonDeserializer.ParseArray<int>(d, "CardNumber");
		}//end else

		return true;
	}//End ParseJsonObject()
	#endregion PARSE

	#region ENCODE
	public static string EncodeJsonString(Shared.DataClass.EventNewUserBonusData deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}//End EncodeJsonString()

	public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.EventNewUserBonusData deserializedObject, bool isShorten = true)
	{
		// null check
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null instance encodes to an empty dictionary, which Json.Serialize writes as {}.
		if(deserializedObject == null)
		{
			return dictionary;
		}//end if

		// In both branches, Title and Desc are written only when non-null, so a null string drops
		// its key instead of producing a JSON null.
		if(isShorten)
		{// For short property(only for network)
			//Basic Types
			if(deserializedObject.Title != null)
				dictionary.Add("Title", deserializedObject.Title);
			if(deserializedObject.Desc != null)
				dictionary.Add("Desc", deserializedObject.Desc);
			// RewardInfos and CardNumber are added even when null, so these two keys are always
			// present; the value a null list becomes is decided by EncodeArray.
			dictionary.Add("RewardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventComebackBonusReward>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.EncodeJsonObject));
			dictionary.Add("CardNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.CardNumber));

		}//End if
		else
		{
			//Basic Types
			if(deserializedObject.Title != null)
				dictionary.Add("Title", deserializedObject.Title);
			if(deserializedObject.Desc != null)
				dictionary.Add("Desc", deserializedObject.Desc);
			dictionary.Add("RewardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventComebackBonusReward>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.EncodeJsonObject));
			dictionary.Add("CardNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.CardNumber));
		}//End else

		return dictionary;
	}//End EncodeJsonObject()
	#endregion ENCODE
}//End JsonDeserializer_Shared_DataClass_EventNewUserBonusData
}
