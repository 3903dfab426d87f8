/*
 * Converts Shared.DataClass.EventDailyBonusElement, whose single Type field holds an
 * EventDailyBonusType, between MiniJSON dictionaries and JSON text. The string parser rejects
 * input that is not a non-empty object and defers to the dictionary parser; encoding builds a map
 * that EncodeJsonString serializes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_EventDailyBonusElement{
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	/// <summary>
	/// Returns false with a new default object when the text does not give a dictionary with at
	/// least one entry.
	/// </summary>
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventDailyBonusElement deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.EventDailyBonusElement() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EventDailyBonusElement deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.EventDailyBonusElement() ;

	 	// Both branches read Type with ParseEnum under the same key, so isShorten changes nothing
	 	// here.
	 	if( isShorten){
		  	deserializedObject.Type = BaseJsonDeserializer.ParseEnum <Shared.DataClass.EventDailyBonusType>( d, "Type") ;
		}	
		else{
		  	deserializedObject.Type = BaseJsonDeserializer.ParseEnum <Shared.DataClass.EventDailyBonusType>( d, "Type") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.EventDailyBonusElement deserializedObject, bool isShorten = true){
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.EventDailyBonusElement deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			// The enum is written with ToString(), so a defined value is stored as its member name
			// in a string rather than as a number.
			elementDict.Add("Type", deserializedObject.Type.ToString());
		}
		else{
			elementDict.Add("Type", deserializedObject.Type.ToString());
		}
		return elementDict ;
	}

	}
}
