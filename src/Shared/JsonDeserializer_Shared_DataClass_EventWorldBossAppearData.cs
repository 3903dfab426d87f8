/*
 * Converts Shared.DataClass.EventWorldBossAppearData between MiniJSON dictionaries and JSON text.
 * Besides being called directly, its dictionary parser and EncodeJsonObject are passed as
 * delegates by the EventWorldBossData converter to handle the elements of that type's AppearData
 * list. Their parameter lists therefore have to keep matching what ParseArray and EncodeArray are
 * given there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared{
	public static class JsonDeserializer_Shared_DataClass_EventWorldBossAppearData{
	public static string GetServiceName(){
 		return string.Empty ;
	}
	
	public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true){
		Dictionary<string, string> dict = new Dictionary<string, string>() ;
		return dict;
	}
	
	/// <summary>
	/// Returns false when the text does not deserialize to a dictionary with at least one entry,
	/// and still hands back a new default object.
	/// </summary>
	public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EventWorldBossAppearData deserializedObject, bool isShorten = true){	
		IDictionary dict = Json.Deserialize( jsonString) as IDictionary ;
		if( dict == null || dict.Count == 0){
			deserializedObject = new Shared.DataClass.EventWorldBossAppearData() ;
			return false ;
		}
		return ParseJsonObject( dict, out deserializedObject, isShorten) ;
	}
	/// <summary>
	/// Also serves as the element parser for AppearData, where it receives the outer object's
	/// isShorten flag. It always returns true.
	/// </summary>
	public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EventWorldBossAppearData deserializedObject, bool isShorten = true){
		deserializedObject = new Shared.DataClass.EventWorldBossAppearData() ;

	 	if( isShorten){
		  	deserializedObject.Round = BaseJsonDeserializer.ParseValue <int>( d, "Round") ;
		  	deserializedObject.BattleStartTimeMs = BaseJsonDeserializer.ParseValue <long>( d, "BattleStartTimeMs") ;
		  	deserializedObject.BattleEndTimeMs = BaseJsonDeserializer.ParseValue <long>( d, "BattleEndTimeMs") ;
		  	// MaxHp, like the two battle times, is read as long, while Round is an int.
		  	deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue <long>( d, "MaxHp") ;
		}	
		else{
		  	deserializedObject.Round = BaseJsonDeserializer.ParseValue <int>( d, "Round") ;
		  	deserializedObject.BattleStartTimeMs = BaseJsonDeserializer.ParseValue <long>( d, "BattleStartTimeMs") ;
		  	deserializedObject.BattleEndTimeMs = BaseJsonDeserializer.ParseValue <long>( d, "BattleEndTimeMs") ;
		  	deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue <long>( d, "MaxHp") ;
		}	

		return true ;
	}
	
	// Serialize
		static public string EncodeJsonString( DataClass.EventWorldBossAppearData deserializedObject, bool isShorten = true){
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten)) ;
	}
	static public Dictionary<string, object> EncodeJsonObject( DataClass.EventWorldBossAppearData deserializedObject, bool isShorten = true){
		Dictionary< string, object> elementDict = new Dictionary<string, object>();
		// A null argument yields an empty map instead of an exception.
		if( deserializedObject == null){
			return elementDict ;
		}
		if( isShorten){
			// All four values are written as invariant-culture strings. A MaxHp of 2500000000,
			// which is beyond int range, is stored in full as "2500000000".
			elementDict.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("BattleStartTimeMs", deserializedObject.BattleStartTimeMs.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("BattleEndTimeMs", deserializedObject.BattleEndTimeMs.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
		}
		else{
			elementDict.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("BattleStartTimeMs", deserializedObject.BattleStartTimeMs.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("BattleEndTimeMs", deserializedObject.BattleEndTimeMs.ToString(CultureInfo.InvariantCulture));
			elementDict.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
		}
		return elementDict ;
	}

	}
}
