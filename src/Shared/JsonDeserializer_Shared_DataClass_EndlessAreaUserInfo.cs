/*
 * Converts EndlessAreaUserInfo to and from MiniJSON dictionaries: an index, the long values
 * MonsterHp, RestUserHp and MaxUserHp, a life count, and two booleans. The string parser rejects
 * input that is not a non-empty JSON object before handing off to the dictionary parser.
 * EncodeJsonString serializes whatever EncodeJsonObject builds. The class holds no state, so its
 * methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo {
		public static string GetServiceName() { return string.Empty; }
		
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			Dictionary<string, string> Dictionary = new Dictionary<string, string>();
			return Dictionary;
		}
		
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EndlessAreaUserInfo deserializedObject, bool isShorten = true ) {
			IDictionary Dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Both an empty object and any result that is not an object end here, returning false
			// with a default EndlessAreaUserInfo in place of null.
			if ( Dictionary == null || Dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.EndlessAreaUserInfo();
				return false;
			}
			return ParseJsonObject( Dictionary, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Returns true whenever it finishes. The two branches look up the same keys, so any edit
		/// must be copied to both.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EndlessAreaUserInfo deserializedObject, bool isShorten = true ) {
			deserializedObject = new Shared.DataClass.EndlessAreaUserInfo();
			
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				// The three Hp values are read as long rather than int, matching the long values
				// written by the encoder.
				deserializedObject.MonsterHp = BaseJsonDeserializer.ParseValue<long>( d, "MonsterHp" );
				deserializedObject.RestUserHp = BaseJsonDeserializer.ParseValue<long>( d, "RestUserHp" );
				deserializedObject.MaxUserHp = BaseJsonDeserializer.ParseValue<long>( d, "MaxUserHp" );
				deserializedObject.LifeCount = BaseJsonDeserializer.ParseValue<int>( d, "LifeCount" );
				// Completed and MessagePost are read with ParseValue<bool>, while the encoder
				// below writes them as text rather than as JSON booleans.
				deserializedObject.Completed = BaseJsonDeserializer.ParseValue<bool>( d, "Completed" );
				deserializedObject.MessagePost = BaseJsonDeserializer.ParseValue<bool>( d, "MessagePost" );
			}
			else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.MonsterHp = BaseJsonDeserializer.ParseValue<long>( d, "MonsterHp" );
				deserializedObject.RestUserHp = BaseJsonDeserializer.ParseValue<long>( d, "RestUserHp" );
				deserializedObject.MaxUserHp = BaseJsonDeserializer.ParseValue<long>( d, "MaxUserHp" );
				deserializedObject.LifeCount = BaseJsonDeserializer.ParseValue<int>( d, "LifeCount" );
				deserializedObject.Completed = BaseJsonDeserializer.ParseValue<bool>( d, "Completed" );
				deserializedObject.MessagePost = BaseJsonDeserializer.ParseValue<bool>( d, "MessagePost" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.DataClass.EndlessAreaUserInfo deserializedObject, bool isShorten = true ) {
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		public static Dictionary<string, object> EncodeJsonObject( Shared.DataClass.EndlessAreaUserInfo deserializedObject, bool isShorten = true ) {
			Dictionary<string, object> encodedJsonObject = new Dictionary<string, object>();
			// A null argument gives an empty dictionary, so EncodeJsonString returns "{}" instead
			// of throwing.
			if ( deserializedObject == null ) {
				return encodedJsonObject;
			}
			
			if ( isShorten ) {
				// Adding a key twice would throw, so each key appears once per branch.
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				// Each value is an invariant-culture string, so a MonsterHp of 5000000000, beyond
				// int range, is written as "5000000000".
				encodedJsonObject.Add( "MonsterHp", deserializedObject.MonsterHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "RestUserHp", deserializedObject.RestUserHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MaxUserHp", deserializedObject.MaxUserHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "LifeCount", deserializedObject.LifeCount.ToString( CultureInfo.InvariantCulture ) );
				// bool.ToString does not use its culture argument and yields "True" or "False", so
				// a true Completed is sent as the string "True".
				encodedJsonObject.Add( "Completed", deserializedObject.Completed.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MessagePost", deserializedObject.MessagePost.ToString( CultureInfo.InvariantCulture ) );
			}
			else {
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MonsterHp", deserializedObject.MonsterHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "RestUserHp", deserializedObject.RestUserHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MaxUserHp", deserializedObject.MaxUserHp.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "LifeCount", deserializedObject.LifeCount.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Completed", deserializedObject.Completed.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MessagePost", deserializedObject.MessagePost.ToString( CultureInfo.InvariantCulture ) );
			}
			
			return encodedJsonObject;
		}
	}
}
