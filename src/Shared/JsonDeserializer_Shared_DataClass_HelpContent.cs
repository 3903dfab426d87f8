/*
 * Converts HelpContent to and from JSON through MiniJSON. Text becomes an IDictionary and then a
 * new HelpContent, and a HelpContent becomes a Dictionary<string, object> and then text. Of its
 * five fields only Content is a string; the four integers are written as invariant-culture strings
 * when encoded. The class holds no state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_HelpContent {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns an empty dictionary on every call, whichever way the flag is set, so no keys are
		/// renamed.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.HelpContent deserializedObject, bool isShorten = true ) {
			// Input that is not a JSON object makes the as cast give null.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Null or empty both give a default HelpContent and false; only a non-empty object
			// reaches the field parser.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.HelpContent();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.HelpContent deserializedObject, bool isShorten = true
		)
		{
			// Fields are read under their own property names, and both branches are the same, so
			// isShorten changes nothing here.
			deserializedObject = new Shared.DataClass.HelpContent();
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				// Type is read as a plain Int32, not an enum.
				deserializedObject.Type = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Type" );
				deserializedObject.Content = BaseJsonDeserializer.ParseValue< System.String >( d, "Content" );
				deserializedObject.FontSize = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "FontSize" );
				deserializedObject.FontSpacingY = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "FontSpacingY" );
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Index" );
				deserializedObject.Type = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "Type" );
				deserializedObject.Content = BaseJsonDeserializer.ParseValue< System.String >( d, "Content" );
				deserializedObject.FontSize = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "FontSize" );
				deserializedObject.FontSpacingY = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "FontSpacingY" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.HelpContent deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.HelpContent deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null object encodes to an empty dictionary instead of throwing.
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				// Index 3 is written as "3", and the invariant culture keeps the minus sign of a
				// negative value the same whatever the current culture is.
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Type", deserializedObject.Type.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				// A null Content is omitted rather than written as null, while the four integer
				// keys are always present.
				if ( deserializedObject.Content != null ) {
					d.Add( "Content", deserializedObject.Content );
				}
				// FontSize and FontSpacingY are written even when zero, because an int has no null
				// case to skip.
				d.Add( "FontSize", deserializedObject.FontSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "FontSpacingY", deserializedObject.FontSpacingY.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
			} else {
				d.Add( "Index", deserializedObject.Index.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "Type", deserializedObject.Type.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.Content != null ) {
					d.Add( "Content", deserializedObject.Content );
				}
				d.Add( "FontSize", deserializedObject.FontSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "FontSpacingY", deserializedObject.FontSpacingY.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
			}
			return d;
		}
	}
}
