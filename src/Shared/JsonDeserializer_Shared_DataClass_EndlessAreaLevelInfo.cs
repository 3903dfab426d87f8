/*
 * Converts EndlessAreaLevelInfo to and from MiniJSON dictionaries, covering boss data (a monster
 * number, a level and a skill array) and an array of RefinedRewardBoxData. The rewards are handled
 * by passing the RefinedRewardBoxData converter's ParseJsonObject and EncodeJsonObject as
 * callbacks to BaseJsonDeserializer's array helpers, together with the isShorten flag. Decoding
 * enters through the string overload, which falls through to the IDictionary overload. Encoding
 * goes from EncodeJsonString through EncodeJsonObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo {
		public static string GetServiceName() { return string.Empty; }
		
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			Dictionary<string, string> Dictionary = new Dictionary<string, string>();
			return Dictionary;
		}
		
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.EndlessAreaLevelInfo deserializedObject, bool isShorten = true ) {
			IDictionary Dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// JSON that is not an object fails the as-cast, and an empty object fails the count
			// test; either way the result is false with a fresh EndlessAreaLevelInfo.
			if ( Dictionary == null || Dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.EndlessAreaLevelInfo();
				return false;
			}
			return ParseJsonObject( Dictionary, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Returns true whenever it completes, building a new instance from the dictionary's keys.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.EndlessAreaLevelInfo deserializedObject, bool isShorten = true ) {
			deserializedObject = new Shared.DataClass.EndlessAreaLevelInfo();
			
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.BossMonsterNumber = BaseJsonDeserializer.ParseValue<int>( d, "BossMonsterNumber" );
				deserializedObject.BossLevel = BaseJsonDeserializer.ParseValue<int>( d, "BossLevel" );
				deserializedObject.BossSkills = BaseJsonDeserializer.ParseArray<int>( d, "BossSkills" );
				// This method's two branches read the same keys, but isShorten is still passed on
				// to ParseArray along with the reward-box parser.
				deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.RefinedRewardBoxData>(
					d,
					"RewardInfos",
					isShorten,
					JsonDeserializer_Shared_DataClass_RefinedRewardBoxData.ParseJsonObject );
			}
			else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.BossMonsterNumber = BaseJsonDeserializer.ParseValue<int>( d, "BossMonsterNumber" );
				deserializedObject.BossLevel = BaseJsonDeserializer.ParseValue<int>( d, "BossLevel" );
				deserializedObject.BossSkills = BaseJsonDeserializer.ParseArray<int>( d, "BossSkills" );
				deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.RefinedRewardBoxData>(
					d,
					"RewardInfos",
					isShorten,
					JsonDeserializer_Shared_DataClass_RefinedRewardBoxData.ParseJsonObject );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.DataClass.EndlessAreaLevelInfo deserializedObject, bool isShorten = true ) {
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		public static Dictionary<string, object> EncodeJsonObject( Shared.DataClass.EndlessAreaLevelInfo deserializedObject, bool isShorten = true ) {
			Dictionary<string, object> encodedJsonObject = new Dictionary<string, object>();
			// A null object encodes as an empty dictionary, which gives "{}" once serialized.
			if ( deserializedObject == null ) {
				return encodedJsonObject;
			}
			
			if ( isShorten ) {
				// Int fields become invariant-culture strings, so a BossLevel of 45 is stored as
				// "45".
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossMonsterNumber", deserializedObject.BossMonsterNumber.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossLevel", deserializedObject.BossLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossSkills", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.BossSkills ) );
				// RewardInfos is handed to EncodeArray with the reward-box EncodeJsonObject and
				// the same isShorten value, mirroring how it is read, so nested encoding gets the
				// same flag as the outer call.
				encodedJsonObject.Add( "RewardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RefinedRewardBoxData>( 
					deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_RefinedRewardBoxData.EncodeJsonObject ) );
			}
			else {
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossMonsterNumber", deserializedObject.BossMonsterNumber.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossLevel", deserializedObject.BossLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BossSkills", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.BossSkills ) );
				encodedJsonObject.Add( "RewardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RefinedRewardBoxData>( 
					deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_RefinedRewardBoxData.EncodeJsonObject ) );
			}
			
			return encodedJsonObject;
		}
	}
}
