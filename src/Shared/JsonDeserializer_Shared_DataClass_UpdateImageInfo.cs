/*
 * Converts UpdateImageInfo to and from JSON through MiniJSON. Text becomes an IDictionary and then
 * a new object with Index, Weight and FileName, and the reverse path builds a Dictionary<string,
 * object> and serializes it. Nothing is stored between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_UpdateImageInfo {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new, empty dictionary on every call, so no key is renamed for this type.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.UpdateImageInfo deserializedObject, bool isShorten = true ) {
			// Input that is not a JSON object gives null through the as cast.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Null or an empty object gives a default UpdateImageInfo and false.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.UpdateImageInfo();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.UpdateImageInfo deserializedObject, bool isShorten = true
		)
		{
			// A new object is built on each call, and both branches read the same three keys.
			deserializedObject = new Shared.DataClass.UpdateImageInfo();
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Weight = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Weight" );
				// FileName here is a single string read with ParseValue, not an array.
				deserializedObject.FileName = BaseJsonDeserializer.ParseValue< System.String >( d, "FileName" );
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Weight = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Weight" );
				deserializedObject.FileName = BaseJsonDeserializer.ParseValue< System.String >( d, "FileName" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.UpdateImageInfo deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.UpdateImageInfo deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null object encodes to an empty dictionary rather than throwing.
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				// Index and Weight are written as invariant-culture text, so Weight 10 is stored
				// as "10".
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Weight", deserializedObject.Weight.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				// FileName is omitted when null, so its key can be missing while the two integer
				// keys are always present.
				if ( deserializedObject.FileName != null ) {
					d.Add( "FileName", deserializedObject.FileName );
				}
			} else {
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Weight", deserializedObject.Weight.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.FileName != null ) {
					d.Add( "FileName", deserializedObject.FileName );
				}
			}
			return d;
		}
	}
}
