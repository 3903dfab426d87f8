/*
 * Maps CraftRecipeData to and from MiniJSON dictionaries: an index, a CraftRecipeType enum, a
 * name, a target index and count, a price, and six integer material arrays.
 * ParseJsonObject(string) rejects anything that does not decode to a non-empty JSON object, then
 * passes the dictionary to the IDictionary overload, which fills a new instance field by field.
 * EncodeJsonString wraps EncodeJsonObject, which writes numbers and the enum as strings and writes
 * the lists through BaseJsonDeserializer.EncodeArray. Each call works only on its arguments and
 * shares no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_CraftRecipeData {
		public static string GetServiceName() { return string.Empty; }
		
		/// <summary>
		/// Returns a new empty map on every call, and the isPropertyToShorten argument has no
		/// effect on it.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			Dictionary<string, string> Dictionary = new Dictionary<string, string>();
			return Dictionary;
		}
		
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.CraftRecipeData deserializedObject, bool isShorten = true ) {
			IDictionary Dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// A result that is not an object, such as an array, a bare value or null, fails the
			// as-cast, and an empty object fails the count check; both return false with a fresh
			// CraftRecipeData, so callers never receive null.
			if ( Dictionary == null || Dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.CraftRecipeData();
				return false;
			}
			return ParseJsonObject( Dictionary, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Returns true whenever it completes. It always creates a new object rather than updating
		/// an existing one, so any field whose key is absent gets whatever BaseJsonDeserializer
		/// returns for it.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.CraftRecipeData deserializedObject, bool isShorten = true ) {
			deserializedObject = new Shared.DataClass.CraftRecipeData();
			
			// Both branches read identical key names, so a key change has to be made in each
			// branch to keep the two modes consistent.
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				// RecipeType is read with ParseEnum. This matches the encoder below, which writes
				// the enum's ToString() form: its member name, or its number for a value with no
				// named member.
				deserializedObject.RecipeType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CraftRecipeType>( d, "RecipeType" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.TargetIndex = BaseJsonDeserializer.ParseValue<int>( d, "TargetIndex" );
				deserializedObject.TargetCount = BaseJsonDeserializer.ParseValue<int>( d, "TargetCount" );
				deserializedObject.Price = BaseJsonDeserializer.ParseValue<int>( d, "Price" );
				deserializedObject.Material1 = BaseJsonDeserializer.ParseArray<int>( d, "Material1" );
				deserializedObject.Material2 = BaseJsonDeserializer.ParseArray<int>( d, "Material2" );
				deserializedObject.Material3 = BaseJsonDeserializer.ParseArray<int>( d, "Material3" );
				deserializedObject.Material4 = BaseJsonDeserializer.ParseArray<int>( d, "Material4" );
				deserializedObject.Material5 = BaseJsonDeserializer.ParseArray<int>( d, "Material5" );
				deserializedObject.Material6 = BaseJsonDeserializer.ParseArray<int>( d, "Material6" );
			}
			else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.RecipeType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CraftRecipeType>( d, "RecipeType" );
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>( d, "Name" );
				deserializedObject.TargetIndex = BaseJsonDeserializer.ParseValue<int>( d, "TargetIndex" );
				deserializedObject.TargetCount = BaseJsonDeserializer.ParseValue<int>( d, "TargetCount" );
				deserializedObject.Price = BaseJsonDeserializer.ParseValue<int>( d, "Price" );
				deserializedObject.Material1 = BaseJsonDeserializer.ParseArray<int>( d, "Material1" );
				deserializedObject.Material2 = BaseJsonDeserializer.ParseArray<int>( d, "Material2" );
				deserializedObject.Material3 = BaseJsonDeserializer.ParseArray<int>( d, "Material3" );
				deserializedObject.Material4 = BaseJsonDeserializer.ParseArray<int>( d, "Material4" );
				deserializedObject.Material5 = BaseJsonDeserializer.ParseArray<int>( d, "Material5" );
				deserializedObject.Material6 = BaseJsonDeserializer.ParseArray<int>( d, "Material6" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.DataClass.CraftRecipeData deserializedObject, bool isShorten = true ) {
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		public static Dictionary<string, object> EncodeJsonObject( Shared.DataClass.CraftRecipeData deserializedObject, bool isShorten = true ) {
			Dictionary<string, object> encodedJsonObject = new Dictionary<string, object>();
			// A null recipe produces an empty dictionary, which MiniJSON serializes as "{}".
			if ( deserializedObject == null ) {
				return encodedJsonObject;
			}
			
			if ( isShorten ) {
				// Dictionary.Add throws on a repeated key, so each key may appear only once per
				// branch. Numbers are written as invariant-culture strings, so an Index of 1001
				// becomes "1001".
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "RecipeType", deserializedObject.RecipeType.ToString() );
				// Name is written only when it is not null, so a recipe with no name has no Name
				// key at all instead of a JSON null.
				if ( deserializedObject.Name != null ) {
					encodedJsonObject.Add( "Name", deserializedObject.Name );
				}
				encodedJsonObject.Add( "TargetIndex", deserializedObject.TargetIndex.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "TargetCount", deserializedObject.TargetCount.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Price", deserializedObject.Price.ToString( CultureInfo.InvariantCulture ) );
				// Each material array is encoded under its own key, Material1 through Material6,
				// mirroring the six ParseArray calls in the reader.
				encodedJsonObject.Add( "Material1", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material1 ) );
				encodedJsonObject.Add( "Material2", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material2 ) );
				encodedJsonObject.Add( "Material3", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material3 ) );
				encodedJsonObject.Add( "Material4", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material4 ) );
				encodedJsonObject.Add( "Material5", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material5 ) );
				encodedJsonObject.Add( "Material6", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material6 ) );
			}
			else {
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "RecipeType", deserializedObject.RecipeType.ToString() );
				if ( deserializedObject.Name != null ) {
					encodedJsonObject.Add( "Name", deserializedObject.Name );
				}
				encodedJsonObject.Add( "TargetIndex", deserializedObject.TargetIndex.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "TargetCount", deserializedObject.TargetCount.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Price", deserializedObject.Price.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Material1", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material1 ) );
				encodedJsonObject.Add( "Material2", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material2 ) );
				encodedJsonObject.Add( "Material3", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material3 ) );
				encodedJsonObject.Add( "Material4", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material4 ) );
				encodedJsonObject.Add( "Material5", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material5 ) );
				encodedJsonObject.Add( "Material6", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.Material6 ) );
			}
			
			return encodedJsonObject;
		}
	}
}
