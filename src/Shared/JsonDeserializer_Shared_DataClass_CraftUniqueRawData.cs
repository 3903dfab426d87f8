/*
 * Converts CraftUniqueRawData between its fields and a MiniJSON dictionary or JSON string. The
 * fields are an index, a card number, an order and a long price, three skill arrays each paired
 * with a level (base, sub and normal), a by-product item, and arrays for material items and
 * material counts. The string parser screens out input that is not an object or is empty, then
 * hands off to the dictionary parser. EncodeJsonString hands off to EncodeJsonObject and
 * serializes the result with MiniJSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_CraftUniqueRawData {
		public static string GetServiceName() { return string.Empty; }
		
		/// <summary>
		/// Returns a newly allocated empty map each time, whatever the value of
		/// isPropertyToShorten.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true ) {
			Dictionary<string, string> Dictionary = new Dictionary<string, string>();
			return Dictionary;
		}
		
		/// <summary>
		/// Input that is not a JSON object, or an empty one such as "{}", returns false along with
		/// a default CraftUniqueRawData, so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Shared.DataClass.CraftUniqueRawData deserializedObject, bool isShorten = true ) {
			IDictionary Dictionary = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			if ( Dictionary == null || Dictionary.Count == 0 ) {
				deserializedObject = new Shared.DataClass.CraftUniqueRawData();
				return false;
			}
			return ParseJsonObject( Dictionary, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always ends by returning true. This method does no validation of its own, and its result
		/// is a new instance, never a merge into an existing one.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.DataClass.CraftUniqueRawData deserializedObject, bool isShorten = true ) {
			deserializedObject = new Shared.DataClass.CraftUniqueRawData();
			
			// The two branches read the same keys, so isShorten does not change which keys are
			// looked up here, and any edit must be made in both.
			if ( isShorten ) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>( d, "CardNumber" );
				deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>( d, "Order" );
				// Price is parsed as long, unlike the int fields around it, so a value above
				// 2147483647, such as 3000000000, still fits.
				deserializedObject.Price = BaseJsonDeserializer.ParseValue<long>( d, "Price" );
				// Each skill array is followed by its own level value. The three pairs are read
				// independently, and none is checked against another.
				deserializedObject.BaseCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "BaseCardSkill" );
				deserializedObject.BaseCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "BaseCardLevel" );
				deserializedObject.SubCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "SubCardSkill" );
				deserializedObject.SubCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "SubCardLevel" );
				deserializedObject.NormalCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "NormalCardSkill" );
				deserializedObject.NormalCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "NormalCardLevel" );
				deserializedObject.ByProductItem = BaseJsonDeserializer.ParseValue<int>( d, "ByProductItem" );
				// MaterialItem and MaterialCount are read as two separate arrays under their own
				// keys, and this method does not compare their lengths.
				deserializedObject.MaterialItem = BaseJsonDeserializer.ParseArray<int>( d, "MaterialItem" );
				deserializedObject.MaterialCount = BaseJsonDeserializer.ParseArray<int>( d, "MaterialCount" );
			}
			else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>( d, "Index" );
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>( d, "CardNumber" );
				deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>( d, "Order" );
				deserializedObject.Price = BaseJsonDeserializer.ParseValue<long>( d, "Price" );
				deserializedObject.BaseCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "BaseCardSkill" );
				deserializedObject.BaseCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "BaseCardLevel" );
				deserializedObject.SubCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "SubCardSkill" );
				deserializedObject.SubCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "SubCardLevel" );
				deserializedObject.NormalCardSkill = BaseJsonDeserializer.ParseArray<int>( d, "NormalCardSkill" );
				deserializedObject.NormalCardLevel = BaseJsonDeserializer.ParseValue<int>( d, "NormalCardLevel" );
				deserializedObject.ByProductItem = BaseJsonDeserializer.ParseValue<int>( d, "ByProductItem" );
				deserializedObject.MaterialItem = BaseJsonDeserializer.ParseArray<int>( d, "MaterialItem" );
				deserializedObject.MaterialCount = BaseJsonDeserializer.ParseArray<int>( d, "MaterialCount" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.DataClass.CraftUniqueRawData deserializedObject, bool isShorten = true ) {
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		public static Dictionary<string, object> EncodeJsonObject( Shared.DataClass.CraftUniqueRawData deserializedObject, bool isShorten = true ) {
			Dictionary<string, object> encodedJsonObject = new Dictionary<string, object>();
			// A null argument yields an empty dictionary rather than an exception, and
			// EncodeJsonString then returns "{}".
			if ( deserializedObject == null ) {
				return encodedJsonObject;
			}
			
			if ( isShorten ) {
				// Scalars become invariant-culture strings, so a Price of 3000000000 is written as
				// "3000000000" with no group separators. Adding the same key a second time would
				// throw ArgumentException.
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "CardNumber", deserializedObject.CardNumber.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Order", deserializedObject.Order.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Price", deserializedObject.Price.ToString( CultureInfo.InvariantCulture ) );
				// Arrays go through BaseJsonDeserializer.EncodeArray, the counterpart of the
				// ParseArray calls used when reading.
				encodedJsonObject.Add( "BaseCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.BaseCardSkill ) );
				encodedJsonObject.Add( "BaseCardLevel", deserializedObject.BaseCardLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "SubCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.SubCardSkill ) );
				encodedJsonObject.Add( "SubCardLevel", deserializedObject.SubCardLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "NormalCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.NormalCardSkill ) );
				encodedJsonObject.Add( "NormalCardLevel", deserializedObject.NormalCardLevel.ToString( CultureInfo.InvariantCulture ) );
				// ByProductItem is a single int, encoded as a string like the other scalars and
				// not as an array like MaterialItem.
				encodedJsonObject.Add( "ByProductItem", deserializedObject.ByProductItem.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MaterialItem", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.MaterialItem ) );
				encodedJsonObject.Add( "MaterialCount", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.MaterialCount ) );
			}
			else {
				encodedJsonObject.Add( "Index", deserializedObject.Index.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "CardNumber", deserializedObject.CardNumber.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Order", deserializedObject.Order.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "Price", deserializedObject.Price.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "BaseCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.BaseCardSkill ) );
				encodedJsonObject.Add( "BaseCardLevel", deserializedObject.BaseCardLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "SubCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.SubCardSkill ) );
				encodedJsonObject.Add( "SubCardLevel", deserializedObject.SubCardLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "NormalCardSkill", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.NormalCardSkill ) );
				encodedJsonObject.Add( "NormalCardLevel", deserializedObject.NormalCardLevel.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "ByProductItem", deserializedObject.ByProductItem.ToString( CultureInfo.InvariantCulture ) );
				encodedJsonObject.Add( "MaterialItem", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.MaterialItem ) );
				encodedJsonObject.Add( "MaterialCount", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.MaterialCount ) );
			}
			
			return encodedJsonObject;
		}
	}
}
