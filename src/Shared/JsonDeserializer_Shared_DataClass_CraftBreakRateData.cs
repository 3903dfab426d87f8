/*
 * Converts CraftBreakRateData to and from MiniJSON dictionaries and JSON text, covering one Level
 * integer and an Enhance integer array. Decoding goes from the string overload into the
 * IDictionary overload, and encoding goes from EncodeJsonString through EncodeJsonObject to
 * MiniJSON.Json.Serialize. The class keeps no state between calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_CraftBreakRateData {
		public static string GetServiceName() { return string.Empty; }
		
		/// <summary>
		/// Builds a new, empty map on each call, and isPropertyToShorten is not read.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			Dictionary<string, string> Dictionary = new Dictionary<string, string>();
			return Dictionary;
		}
		
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.CraftBreakRateData deserializedObject, bool isShorten = true ) {
			IDictionary Dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// The as-cast yields null when the decoded JSON is not an object, so input such as
			// "[1]" ends here, and so does "{}" through the count test; both return false with a
			// default object in the out value.
			if ( Dictionary == null || Dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.CraftBreakRateData();
				return false;
			}
			return ParseJsonObject( Dictionary, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Both branches read the same two keys, and the method returns true whenever it finishes.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.CraftBreakRateData deserializedObject, bool isShorten = true ) {
			deserializedObject = new Shared.DataClass.CraftBreakRateData();
			
			if ( isShorten ) {
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>( d, "Level" );
				deserializedObject.Enhance = BaseJsonDeserializer.ParseArray<int>( d, "Enhance" );
			}
			else {
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>( d, "Level" );
				deserializedObject.Enhance = BaseJsonDeserializer.ParseArray<int>( d, "Enhance" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.DataClass.CraftBreakRateData deserializedObject, bool isShorten = true ) {
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		public static Dictionary<string, object> EncodeJsonObject( Shared.DataClass.CraftBreakRateData deserializedObject, bool isShorten = true ) {
			Dictionary<string, object> encodedJsonObject = new Dictionary<string, object>();
			if ( deserializedObject == null ) {
				return encodedJsonObject;
			}
			
			if ( isShorten ) {
				// Level is stored as an invariant-culture string, so a Level of 12 is written as
				// "12" in quotes, not as a JSON number.
				encodedJsonObject.Add( "Level", deserializedObject.Level.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Enhance", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Enhance ) );
			}
			else {
				encodedJsonObject.Add( "Level", deserializedObject.Level.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Enhance", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Enhance ) );
			}
			
			return encodedJsonObject;
		}
	}
}
