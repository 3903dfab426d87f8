/*
 * Converts Shared.DataClass.EventDailyBonusData to and from MiniJSON data. Text is read through
 * Json.Deserialize into an IDictionary, and output is built as a Dictionary<string, object> that
 * Json.Serialize turns into text. The string parser screens out text that is not a non-empty JSON
 * object, then hands the dictionary to the dictionary parser, which fills a new object field by
 * field through BaseJsonDeserializer. Encoding runs the other way: EncodeJsonObject builds the
 * key/value map and EncodeJsonString serializes it. The class keeps no state, so its methods can
 * be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_EventDailyBonusData{
	/// <summary>
	/// Returns an empty string, so this converter names no service.
	/// </summary>
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	/// <summary>
	/// Builds and returns a new, empty dictionary on every call, whatever isPropertyToShorten is,
	/// so no property name is mapped to another form for this type.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	/// <summary>
	/// Returns false when the text does not deserialize to a dictionary, or gives one with no
	/// entries. The out value is then still a new default EventDailyBonusData, so callers never
	/// receive null. Any non-empty object goes on to the dictionary overload, even one holding none
	/// of the expected keys.
	/// </summary>
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventDailyBonusData deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.EventDailyBonusData() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	/// <summary>
	/// Starts from a new default object, assigns every field from whatever BaseJsonDeserializer
	/// returns for its key, and then returns true; it does no presence or type check of its own.
	/// </summary>
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EventDailyBonusData deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.EventDailyBonusData() ;

	 	// Both branches read the same full property names, so isShorten has no effect on which
	 	// keys are looked up here.
	 	if( isShorten){
		  	deserializedObject.Id = BaseJsonDeserializer.ParseValue <string >( d, "Id") ;
		  	// Integer lists are read through ParseArray<int>. Scalar fields use ParseValue with
		  	// the field's own type, which is long for StartTime and EndTime.
		  	deserializedObject.DailyBasicBonusTypes = BaseJsonDeserializer.ParseArray <int>( d, "DailyBasicBonusTypes") ;
		  	deserializedObject.DailyBasicBonusValues = BaseJsonDeserializer.ParseArray <int>( d, "DailyBasicBonusValues") ;
		  	deserializedObject.DailyBasicCardNumber = BaseJsonDeserializer.ParseValue <int>( d, "DailyBasicCardNumber") ;
		  	deserializedObject.CardIds = BaseJsonDeserializer.ParseArray <int>( d, "CardIds") ;
		  	deserializedObject.ItemIds = BaseJsonDeserializer.ParseArray <int>( d, "ItemIds") ;
		  	deserializedObject.ItemCounts = BaseJsonDeserializer.ParseArray <int>( d, "ItemCounts") ;
		  	deserializedObject.BonusTypes = BaseJsonDeserializer.ParseArray <int>( d, "BonusTypes") ;
		  	deserializedObject.BonusValues = BaseJsonDeserializer.ParseArray <int>( d, "BonusValues") ;
		  	deserializedObject.Index = BaseJsonDeserializer.ParseValue <int>( d, "Index") ;
		  	deserializedObject.Name = BaseJsonDeserializer.ParseValue <string >( d, "Name") ;
		  	deserializedObject.StartTime = BaseJsonDeserializer.ParseValue <long>( d, "StartTime") ;
		  	deserializedObject.EndTime = BaseJsonDeserializer.ParseValue <long>( d, "EndTime") ;
		}	
		else{
		  	deserializedObject.Id = BaseJsonDeserializer.ParseValue <string >( d, "Id") ;
		  	deserializedObject.DailyBasicBonusTypes = BaseJsonDeserializer.ParseArray <int>( d, "DailyBasicBonusTypes") ;
		  	deserializedObject.DailyBasicBonusValues = BaseJsonDeserializer.ParseArray <int>( d, "DailyBasicBonusValues") ;
		  	deserializedObject.DailyBasicCardNumber = BaseJsonDeserializer.ParseValue <int>( d, "DailyBasicCardNumber") ;
		  	deserializedObject.CardIds = BaseJsonDeserializer.ParseArray <int>( d, "CardIds") ;
		  	deserializedObject.ItemIds = BaseJsonDeserializer.ParseArray <int>( d, "ItemIds") ;
		  	deserializedObject.ItemCounts = BaseJsonDeserializer.ParseArray <int>( d, "ItemCounts") ;
		  	deserializedObject.BonusTypes = BaseJsonDeserializer.ParseArray <int>( d, "BonusTypes") ;
		  	deserializedObject.BonusValues = BaseJsonDeserializer.ParseArray <int>( d, "BonusValues") ;
		  	deserializedObject.Index = BaseJsonDeserializer.ParseValue <int>( d, "Index") ;
		  	deserializedObject.Name = BaseJsonDeserializer.ParseValue <string >( d, "Name") ;
		  	deserializedObject.StartTime = BaseJsonDeserializer.ParseValue <long>( d, "StartTime") ;
		  	deserializedObject.EndTime = BaseJsonDeserializer.ParseValue <long>( d, "EndTime") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.EventDailyBonusData deserializedObject, bool isShorten = true){
		// A null object gives an empty map and so an empty JSON object. ParseJsonObject(string)
		// rejects that text with false because its dictionary has no entries.
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.EventDailyBonusData deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			// Id and Name are added only when not null, so a null string leaves its key out of the
			// output entirely; the array keys are always added.
			if( deserializedObject.Id != null) elementDict.Add("Id", deserializedObject.Id );
			elementDict.Add("DailyBasicBonusTypes", BaseJsonDeserializer.EncodeArray(deserializedObject.DailyBasicBonusTypes));
			elementDict.Add("DailyBasicBonusValues", BaseJsonDeserializer.EncodeArray(deserializedObject.DailyBasicBonusValues));
			// Numbers are stored as strings formatted with the invariant culture, so they appear
			// quoted in the JSON: 1500 becomes "1500" and -3 becomes "-3", whatever the thread's
			// current culture is.
			elementDict.Add("DailyBasicCardNumber", deserializedObject.DailyBasicCardNumber.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("CardIds", BaseJsonDeserializer.EncodeArray(deserializedObject.CardIds));
			elementDict.Add("ItemIds", BaseJsonDeserializer.EncodeArray(deserializedObject.ItemIds));
			elementDict.Add("ItemCounts", BaseJsonDeserializer.EncodeArray(deserializedObject.ItemCounts));
			elementDict.Add("BonusTypes", BaseJsonDeserializer.EncodeArray(deserializedObject.BonusTypes));
			elementDict.Add("BonusValues", BaseJsonDeserializer.EncodeArray(deserializedObject.BonusValues));
			elementDict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			if( deserializedObject.Name != null) elementDict.Add("Name", deserializedObject.Name );
			elementDict.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
		}
		else{
			// The non-shortened branch writes the same keys and values as the shortened one.
			if( deserializedObject.Id != null) elementDict.Add("Id", deserializedObject.Id );
			elementDict.Add("DailyBasicBonusTypes", BaseJsonDeserializer.EncodeArray(deserializedObject.DailyBasicBonusTypes));
			elementDict.Add("DailyBasicBonusValues", BaseJsonDeserializer.EncodeArray(deserializedObject.DailyBasicBonusValues));
			elementDict.Add("DailyBasicCardNumber", deserializedObject.DailyBasicCardNumber.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("CardIds", BaseJsonDeserializer.EncodeArray(deserializedObject.CardIds));
			elementDict.Add("ItemIds", BaseJsonDeserializer.EncodeArray(deserializedObject.ItemIds));
			elementDict.Add("ItemCounts", BaseJsonDeserializer.EncodeArray(deserializedObject.ItemCounts));
			elementDict.Add("BonusTypes", BaseJsonDeserializer.EncodeArray(deserializedObject.BonusTypes));
			elementDict.Add("BonusValues", BaseJsonDeserializer.EncodeArray(deserializedObject.BonusValues));
			elementDict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			if( deserializedObject.Name != null) elementDict.Add("Name", deserializedObject.Name );
			elementDict.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
		}
		return elementDict ;
	}

	}
}
