/*
 * Converts Shared.DataClass.RefinedRewardBoxData, a RewardBoxType plus two ints, between MiniJSON
 * dictionaries and JSON text. The string parser rejects input that is not a non-empty object and
 * defers to the dictionary parser, which builds a new object and returns true. EncodeJsonObject
 * builds the key/value map that EncodeJsonString serializes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_RefinedRewardBoxData{
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.RefinedRewardBoxData deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		// Empty or non-object input returns false but still gives a new default object, never
		// null.
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.RefinedRewardBoxData() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.RefinedRewardBoxData deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.RefinedRewardBoxData() ;

	 	if( isShorten){
		  	// Type is read with ParseEnum, and Number and Count with ParseValue<int>. Both
		  	// branches use identical keys, so isShorten changes nothing here.
		  	deserializedObject.Type = BaseJsonDeserializer.ParseEnum <Shared.DataClass.RewardBoxType>( d, "Type") ;
		  	deserializedObject.Number = BaseJsonDeserializer.ParseValue <int>( d, "Number") ;
		  	deserializedObject.Count = BaseJsonDeserializer.ParseValue <int>( d, "Count") ;
		}	
		else{
		  	deserializedObject.Type = BaseJsonDeserializer.ParseEnum <Shared.DataClass.RewardBoxType>( d, "Type") ;
		  	deserializedObject.Number = BaseJsonDeserializer.ParseValue <int>( d, "Number") ;
		  	deserializedObject.Count = BaseJsonDeserializer.ParseValue <int>( d, "Count") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.RefinedRewardBoxData deserializedObject, bool isShorten = true){
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.RefinedRewardBoxData deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		// A null object gives an empty map rather than an exception.
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			// Type is written as its enum member name via ToString(), while Number and Count
			// become invariant-culture strings, so a Count of 12 becomes "12".
			elementDict.Add("Type", deserializedObject.Type.ToString());
			elementDict.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
		}
		else{
			elementDict.Add("Type", deserializedObject.Type.ToString());
			elementDict.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
		}
		return elementDict ;
	}

	}
}
