/*
 * Converts HelpTitle to and from JSON through MiniJSON, with an IDictionary as the middle form in
 * both directions. Parsing fills GroupIndex, Index, Type and Title on a new object. Encoding
 * writes the three integers as text and writes Title only when it is set. No state is kept between
 * calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_HelpTitle {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns a new, empty dictionary on every call whichever way the flag is set, so no key
		/// is renamed for this type.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.HelpTitle deserializedObject, bool isShorten = true ) {
			// A result that is not a JSON object becomes null through the as cast.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// A missing or empty object gives a default HelpTitle and false, so callers should
			// check the result before trusting the fields.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.HelpTitle();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.HelpTitle deserializedObject, bool isShorten = true
		)
		{
			// A fresh object is built on each call, and both branches read the same four keys.
			deserializedObject = new Shared.DataClass.HelpTitle();
			if ( isShorten ) {
				deserializedObject.GroupIndex = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "GroupIndex" );
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Type = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Type" );
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
			} else {
				deserializedObject.GroupIndex = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "GroupIndex" );
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Type = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Type" );
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.HelpTitle deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.HelpTitle deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				// GroupIndex 2 becomes the string "2", formatted with the invariant culture so the
				// output does not depend on the current culture.
				d.Add( "GroupIndex", deserializedObject.GroupIndex.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Type", deserializedObject.Type.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				// A null Title is omitted, so the output then has only the three integer keys.
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
			} else {
				d.Add( "GroupIndex", deserializedObject.GroupIndex.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Type", deserializedObject.Type.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
			}
			return d;
		}
	}
}
