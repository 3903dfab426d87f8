/*
 * Converts InspectCardInfo to and from JSON through MiniJSON, with an IDictionary between text and
 * object in both directions. Of its seven fields, CardRarity and CardNumber are integers and the
 * other five are strings. Parsing fills a fresh object from keys named after its properties.
 * Encoding writes the integers as invariant-culture text and drops any string that is null. The
 * class keeps no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_InspectCardInfo {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns an empty dictionary whichever way the flag is set, so card keys keep their
		/// property names.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.InspectCardInfo deserializedObject, bool isShorten = true ) {
			// Text that deserializes to an array or a scalar rather than an object gives null
			// here.
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// An empty object is treated like invalid input: the caller gets a default
			// InspectCardInfo and false.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.InspectCardInfo();
				return false;
			}
			// Past this point the result is always true, because the dictionary overload does not
			// report missing keys.
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.InspectCardInfo deserializedObject, bool isShorten = true
		)
		{
			// A new object is built on each call, and both branches read the same seven keys, so
			// isShorten has no effect.
			deserializedObject = new Shared.DataClass.InspectCardInfo();
			if ( isShorten ) {
				deserializedObject.CardName = BaseJsonDeserializer.ParseValue< System.String >( d, "CardName" );
				// CardRarity and CardNumber are the only fields read as Int32; the rest are read
				// as strings.
				deserializedObject.CardRarity = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardRarity" );
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardNumber" );
				deserializedObject.CardSkillName = BaseJsonDeserializer.ParseValue< System.String >( d, "CardSkillName" );
				deserializedObject.CardSkillDesc = BaseJsonDeserializer.ParseValue< System.String >( d, "CardSkillDesc" );
				deserializedObject.CardDesc = BaseJsonDeserializer.ParseValue< System.String >( d, "CardDesc" );
				deserializedObject.CardIllustrator = BaseJsonDeserializer.ParseValue< System.String >( d, "CardIllustrator" );
			} else {
				deserializedObject.CardName = BaseJsonDeserializer.ParseValue< System.String >( d, "CardName" );
				deserializedObject.CardRarity = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardRarity" );
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardNumber" );
				deserializedObject.CardSkillName = BaseJsonDeserializer.ParseValue< System.String >( d, "CardSkillName" );
				deserializedObject.CardSkillDesc = BaseJsonDeserializer.ParseValue< System.String >( d, "CardSkillDesc" );
				deserializedObject.CardDesc = BaseJsonDeserializer.ParseValue< System.String >( d, "CardDesc" );
				deserializedObject.CardIllustrator = BaseJsonDeserializer.ParseValue< System.String >( d, "CardIllustrator" );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.InspectCardInfo deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.InspectCardInfo deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null card encodes to an empty dictionary rather than throwing.
			if ( deserializedObject == null ) {
				return d;
			}
			// The two branches write the same keys in the same order, so the flag does not change
			// the output.
			if ( isShorten ) {
				// Each string field is added only when non-null, so a card with no skill, for
				// example, has no CardSkillName or CardSkillDesc key.
				if ( deserializedObject.CardName != null ) {
					d.Add( "CardName", deserializedObject.CardName );
				}
				// CardRarity 5 is written as the string "5", formatted with the invariant culture.
				d.Add( "CardRarity", deserializedObject.CardRarity.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				// CardNumber is always written, even when zero, since an int has no null case to
				// skip.
				d.Add( "CardNumber", deserializedObject.CardNumber.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.CardSkillName != null ) {
					d.Add( "CardSkillName", deserializedObject.CardSkillName );
				}
				if ( deserializedObject.CardSkillDesc != null ) {
					d.Add( "CardSkillDesc", deserializedObject.CardSkillDesc );
				}
				if ( deserializedObject.CardDesc != null ) {
					d.Add( "CardDesc", deserializedObject.CardDesc );
				}
				if ( deserializedObject.CardIllustrator != null ) {
					d.Add( "CardIllustrator", deserializedObject.CardIllustrator );
				}
			} else {
				if ( deserializedObject.CardName != null ) {
					d.Add( "CardName", deserializedObject.CardName );
				}
				d.Add( "CardRarity", deserializedObject.CardRarity.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				d.Add( "CardNumber", deserializedObject.CardNumber.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( deserializedObject.CardSkillName != null ) {
					d.Add( "CardSkillName", deserializedObject.CardSkillName );
				}
				if ( deserializedObject.CardSkillDesc != null ) {
					d.Add( "CardSkillDesc", deserializedObject.CardSkillDesc );
				}
				if ( deserializedObject.CardDesc != null ) {
					d.Add( "CardDesc", deserializedObject.CardDesc );
				}
				if ( deserializedObject.CardIllustrator != null ) {
					d.Add( "CardIllustrator", deserializedObject.CardIllustrator );
				}
			}
			return d;
		}
	}
}
