/*
 * Converts InspectPopupData, an integer array of card numbers plus a notice string, to and from
 * JSON through MiniJSON. Parsing turns text into an IDictionary and then a new object. Encoding
 * builds a Dictionary<string, object> and serializes it. No state is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_InspectPopupData {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new, empty dictionary for either flag value, so no key is renamed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			var d = new Dictionary<string, string>();
			if ( isPropertyToShorten ) {
				// if your data needs property name conversion, put here.
			}
			return d;
		}
		
		
		/// <summary>
		/// Parses the json string.
		/// </summary>
		/// <returns>False when the string holds no object data.</returns>
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.InspectPopupData deserializedObject, bool isShorten = true ) {
			// Input that is not a JSON object gives null through the as cast.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Null or empty gives a default InspectPopupData and false.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.InspectPopupData();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.InspectPopupData deserializedObject, bool isShorten = true
		)
		{
			deserializedObject = new Shared.DataClass.InspectPopupData();
			if ( isShorten ) {
				// CardNumbers is read with ParseArray and no element parser, since its items are
				// plain Int32 values rather than nested objects.
				deserializedObject.CardNumbers = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "CardNumbers" );
				deserializedObject.InspectNotice = BaseJsonDeserializer.ParseValue< System.String >( d, "InspectNotice" );
			} else {
				deserializedObject.CardNumbers = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "CardNumbers" );
				deserializedObject.InspectNotice = BaseJsonDeserializer.ParseValue< System.String >( d, "InspectNotice" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.InspectPopupData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.InspectPopupData deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null object encodes to an empty dictionary.
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				// CardNumbers is always added through EncodeArray, while InspectNotice is dropped
				// when null.
				d.Add( "CardNumbers", BaseJsonDeserializer.EncodeArray< System.Int32 >( deserializedObject.CardNumbers ) );
				if ( deserializedObject.InspectNotice != null ) {
					d.Add( "InspectNotice", deserializedObject.InspectNotice );
				}
			} else {
				d.Add( "CardNumbers", BaseJsonDeserializer.EncodeArray< System.Int32 >( deserializedObject.CardNumbers ) );
				if ( deserializedObject.InspectNotice != null ) {
					d.Add( "InspectNotice", deserializedObject.InspectNotice );
				}
			}
			return d;
		}
	}
}
