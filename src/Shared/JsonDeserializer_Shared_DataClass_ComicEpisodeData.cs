/*
 * Converts ComicEpisodeData to and from JSON text through MiniJSON, with a plain dictionary keyed
 * by property name as the middle step. Parsing goes from a string to an IDictionary and then to a
 * new object filled field by field. Encoding goes from the object to a Dictionary<string, object>
 * and then to a string. The class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_ComicEpisodeData {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new, empty dictionary on every call, whichever way the flag is set, so no
		/// property names are renamed for this type.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.ComicEpisodeData deserializedObject, bool isShorten = true ) {
			// Input that does not deserialize to a JSON object, such as an array or a bare number,
			// leaves dictionary null through the as cast.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// An empty object is rejected as well, so the caller gets a default ComicEpisodeData
			// and false instead of an object parsed from no fields.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.ComicEpisodeData();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.ComicEpisodeData deserializedObject, bool isShorten = true
		)
		{
			deserializedObject = new Shared.DataClass.ComicEpisodeData();
			// Both branches read the same keys, so isShorten does not change what is read for this
			// type.
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
				deserializedObject.BasePath = BaseJsonDeserializer.ParseValue< System.String >( d, "BasePath" );
				// FileName is read as a string array, not as a single value.
				deserializedObject.FileName = BaseJsonDeserializer.ParseArray< System.String >( d, "FileName" );
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
				deserializedObject.BasePath = BaseJsonDeserializer.ParseValue< System.String >( d, "BasePath" );
				deserializedObject.FileName = BaseJsonDeserializer.ParseArray< System.String >( d, "FileName" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.ComicEpisodeData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.ComicEpisodeData deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null object encodes to an empty dictionary instead of throwing.
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				// Index is written as invariant-culture text, so 12 is stored as the string "12"
				// rather than as a JSON number.
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				// Null strings are left out, so the key is missing from the output rather than set
				// to null.
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
				if ( deserializedObject.BasePath != null ) {
					d.Add( "BasePath", deserializedObject.BasePath );
				}
				d.Add( "FileName", BaseJsonDeserializer.EncodeArray< System.String >( deserializedObject.FileName ) );
			} else {
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
				if ( deserializedObject.BasePath != null ) {
					d.Add( "BasePath", deserializedObject.BasePath );
				}
				d.Add( "FileName", BaseJsonDeserializer.EncodeArray< System.String >( deserializedObject.FileName ) );
			}
			return d;
		}
	}
}
