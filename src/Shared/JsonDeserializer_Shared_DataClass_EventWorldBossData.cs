/*
 * Converts Shared.DataClass.EventWorldBossData between MiniJSON dictionaries and JSON text,
 * including its nested AppearData list. Parsing and encoding pass the EventWorldBossAppearData
 * converter's ParseJsonObject and EncodeJsonObject to BaseJsonDeserializer's ParseArray and
 * EncodeArray, together with this call's isShorten value. The string parser rejects text that is
 * not a non-empty object, then defers to the dictionary parser. Encoding builds a map that
 * EncodeJsonString serializes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_EventWorldBossData{
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	/// <summary>
	/// A false result still leaves a new default EventWorldBossData in the out parameter.
	/// </summary>
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventWorldBossData deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.EventWorldBossData() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	/// <summary>
	/// Creates a fresh object, fills the scalar fields directly and AppearData through the element
	/// converter, and returns true whatever keys were present.
	/// </summary>
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EventWorldBossData deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.EventWorldBossData() ;

	 	if( isShorten){
		  	deserializedObject.BossNumber = BaseJsonDeserializer.ParseValue <int>( d, "BossNumber") ;
		  	deserializedObject.AreaNumber = BaseJsonDeserializer.ParseValue <int>( d, "AreaNumber") ;
		  	// isShorten is forwarded, so the nested AppearData elements are read with the same
		  	// flag as this object.
		  	deserializedObject.AppearData = BaseJsonDeserializer.ParseArray <Shared.DataClass.EventWorldBossAppearData>( d, "AppearData", isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.ParseJsonObject) ;
		  	deserializedObject.Index = BaseJsonDeserializer.ParseValue <int>( d, "Index") ;
		  	deserializedObject.Name = BaseJsonDeserializer.ParseValue <string >( d, "Name") ;
		  	deserializedObject.StartTime = BaseJsonDeserializer.ParseValue <long>( d, "StartTime") ;
		  	deserializedObject.EndTime = BaseJsonDeserializer.ParseValue <long>( d, "EndTime") ;
		}	
		else{
		  	deserializedObject.BossNumber = BaseJsonDeserializer.ParseValue <int>( d, "BossNumber") ;
		  	deserializedObject.AreaNumber = BaseJsonDeserializer.ParseValue <int>( d, "AreaNumber") ;
		  	deserializedObject.AppearData = BaseJsonDeserializer.ParseArray <Shared.DataClass.EventWorldBossAppearData>( d, "AppearData", isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.ParseJsonObject) ;
		  	deserializedObject.Index = BaseJsonDeserializer.ParseValue <int>( d, "Index") ;
		  	deserializedObject.Name = BaseJsonDeserializer.ParseValue <string >( d, "Name") ;
		  	deserializedObject.StartTime = BaseJsonDeserializer.ParseValue <long>( d, "StartTime") ;
		  	deserializedObject.EndTime = BaseJsonDeserializer.ParseValue <long>( d, "EndTime") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.EventWorldBossData deserializedObject, bool isShorten = true){
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.EventWorldBossData deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		// A null object gives an empty map, which EncodeJsonString turns into an empty JSON
		// object.
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			elementDict.Add("BossNumber", deserializedObject.BossNumber.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("AreaNumber", deserializedObject.AreaNumber.ToString(CultureInfo.InvariantCulture));
			// EncodeArray is given the AppearData converter's EncodeJsonObject and the same
			// isShorten to use for the list's elements.
			elementDict.Add("AppearData", BaseJsonDeserializer.EncodeArray( deserializedObject.AppearData, isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.EncodeJsonObject));
			elementDict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			// Name is left out when null, while AppearData is always added under its key.
			if( deserializedObject.Name != null) elementDict.Add("Name", deserializedObject.Name );
			// StartTime and EndTime are longs written as invariant-culture strings, so 12345
			// becomes "12345".
			elementDict.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
		}
		else{
			// The non-shortened branch writes the same keys and values as the shortened one.
			elementDict.Add("BossNumber", deserializedObject.BossNumber.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("AreaNumber", deserializedObject.AreaNumber.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("AppearData", BaseJsonDeserializer.EncodeArray( deserializedObject.AppearData, isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.EncodeJsonObject));
			elementDict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
			if( deserializedObject.Name != null) elementDict.Add("Name", deserializedObject.Name );
			elementDict.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
		}
		return elementDict ;
	}

	}
}
