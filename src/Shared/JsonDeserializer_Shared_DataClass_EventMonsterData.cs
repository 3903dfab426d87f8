/*
 * Converts Shared.DataClass.EventMonsterData, which has two int fields and an int array, between
 * MiniJSON dictionaries and JSON text. ParseJsonObject(string) deserializes the text and rejects
 * anything that is not a non-empty object; otherwise it hands the dictionary to the overload,
 * which fills a fresh object. EncodeJsonObject builds the reverse map and EncodeJsonString
 * serializes it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_EventMonsterData{
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventMonsterData deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.EventMonsterData() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	/// <summary>
	/// Creates a new object on every call, fills it from d and always returns true.
	/// </summary>
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EventMonsterData deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.EventMonsterData() ;

	 	if( isShorten){
		  	deserializedObject.Number = BaseJsonDeserializer.ParseValue <int>( d, "Number") ;
		  	deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue <int>( d, "LimitLevel") ;
		  	// SkillId is read as an int array through ParseArray, not as a single value.
		  	deserializedObject.SkillId = BaseJsonDeserializer.ParseArray <int>( d, "SkillId") ;
		}	
		else{
		  	deserializedObject.Number = BaseJsonDeserializer.ParseValue <int>( d, "Number") ;
		  	deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue <int>( d, "LimitLevel") ;
		  	deserializedObject.SkillId = BaseJsonDeserializer.ParseArray <int>( d, "SkillId") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.EventMonsterData deserializedObject, bool isShorten = true){
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.EventMonsterData deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		// A null object yields an empty map instead of an exception.
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			// Number and LimitLevel are written as invariant-culture strings, so a LimitLevel of
			// 80 becomes "80". SkillId goes through EncodeArray.
			elementDict.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("SkillId", BaseJsonDeserializer.EncodeArray(deserializedObject.SkillId));
		}
		else{
			elementDict.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("SkillId", BaseJsonDeserializer.EncodeArray(deserializedObject.SkillId));
		}
		return elementDict ;
	}

	}
}
