/*
 * Converts ComicGroupRefineData to and from JSON through MiniJSON and hands each element of its
 * Episode list to the ComicEpisodeData converter. Parsing turns text into an IDictionary and then
 * into a new object. Encoding builds a Dictionary<string, object> whose Episode entry is produced
 * by the episode encoder, then serializes it. No state is shared, so calls can run in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_ComicGroupRefineData {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// No key renaming for this type: the dictionary comes back empty for either flag value.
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
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.ComicGroupRefineData deserializedObject, bool isShorten = true ) {
			var dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// A result that is not a JSON object, or an empty one, yields a default instance and
			// false.
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.ComicGroupRefineData();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
		}
		
		
		/// <summary>
		/// Parses the json object.
		/// </summary>
		/// <returns>Always true.</returns>
		public static bool ParseJsonObject(
			IDictionary d, out Shared.DataClass.ComicGroupRefineData deserializedObject, bool isShorten = true
		)
		{
			deserializedObject = new Shared.DataClass.ComicGroupRefineData();
			// The branches are the same, but isShorten is still passed on to the episode parser
			// below.
			if ( isShorten ) {
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum< Shared.DataClass.ComicViewType >( d, "Type" );
				// ParseArray gets the ComicEpisodeData dictionary parser as its element parser, so
				// episodes are built by the same rules as a standalone ComicEpisodeData.
				deserializedObject.Episode = BaseJsonDeserializer.ParseArray< Shared.DataClass.ComicEpisodeData >( d, "Episode", isShorten, JsonDeserializer_Shared_DataClass_ComicEpisodeData.ParseJsonObject );
			} else {
				deserializedObject.Title = BaseJsonDeserializer.ParseValue< System.String >( d, "Title" );
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum< Shared.DataClass.ComicViewType >( d, "Type" );
				deserializedObject.Episode = BaseJsonDeserializer.ParseArray< Shared.DataClass.ComicEpisodeData >( d, "Episode", isShorten, JsonDeserializer_Shared_DataClass_ComicEpisodeData.ParseJsonObject );
			}
			return true;
		}
		
		
		public static string EncodeJsonString( Shared.DataClass.ComicGroupRefineData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.DataClass.ComicGroupRefineData deserializedObject, bool isShorten = true
		)
		{
			var d = new Dictionary<string, object>();
			// A null group encodes to an empty dictionary.
			if ( deserializedObject == null ) {
				return d;
			}
			if ( isShorten ) {
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
				// The enum is written with ToString(), so a named value is stored as its member
				// name, and a value with no defined name comes out as its number in text.
				d.Add( "Type", deserializedObject.Type.ToString() );
				// Episodes are encoded with the ComicEpisodeData encoder and the same isShorten
				// flag that parsing passes on, so the two directions use matching rules.
				d.Add( "Episode", BaseJsonDeserializer.EncodeArray< Shared.DataClass.ComicEpisodeData >( deserializedObject.Episode, isShorten, JsonDeserializer_Shared_DataClass_ComicEpisodeData.EncodeJsonObject ) );
			} else {
				if ( deserializedObject.Title != null ) {
					d.Add( "Title", deserializedObject.Title );
				}
				d.Add( "Type", deserializedObject.Type.ToString() );
				d.Add( "Episode", BaseJsonDeserializer.EncodeArray< Shared.DataClass.ComicEpisodeData >( deserializedObject.Episode, isShorten, JsonDeserializer_Shared_DataClass_ComicEpisodeData.EncodeJsonObject ) );
			}
			return d;
		}
	}
}
