/** @cond */
using Shared;
using Shared.CardLock;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts CardLock responses between Response objects and MiniJSON dictionaries or text. It
	/// uses the same short/full key switch as the request converters but has its own key table.
	/// </summary>
	public static class JsonDeserializer_Shared_CardLock_Response
	{
		/// <summary>
		/// Responses carry no service name, so an empty string is returned.
		/// </summary>
		public static string GetServiceName( )
		{
			return String.Empty;
		}

		/// <summary>
		/// Ten properties have short forms, while ErrorCode and IsUserRegistered keep full names in
		/// both modes. Letters mean different things than in the request table: "L" is
		/// RequestLatency here but LoginId in requests, and "R" is ResponseTimeMs rather than
		/// RequestTimeMs, so one class's map cannot be applied to the other's JSON.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			var convertDictionary = new Dictionary<string, string>();
			if ( isPropertyToShorten )
			{
				convertDictionary.Add( "ServicePath", "P" );
				convertDictionary.Add( "RequestLatency", "L" );
				convertDictionary.Add( "ProcessDelayMs", "D" );
				convertDictionary.Add( "ProcessTimeMs", "T" );
				convertDictionary.Add( "ResponseTimeMs", "R" );
				convertDictionary.Add( "NeedUpdateAsset", "U" );
				convertDictionary.Add( "BaseErrorCode", "B" );
				convertDictionary.Add( "MessageKey", "K" );
				convertDictionary.Add( "MessageArg", "A" );
				convertDictionary.Add( "UpdatedMissionInfos", "M" );
			}
			else
			{
				// The inverted table needs distinct short letters; a repeated one would make Add
				// throw ArgumentException.
				convertDictionary.Add( "P", "ServicePath" );
				convertDictionary.Add( "L", "RequestLatency" );
				convertDictionary.Add( "D", "ProcessDelayMs" );
				convertDictionary.Add( "T", "ProcessTimeMs" );
				convertDictionary.Add( "R", "ResponseTimeMs" );
				convertDictionary.Add( "U", "NeedUpdateAsset" );
				convertDictionary.Add( "B", "BaseErrorCode" );
				convertDictionary.Add( "K", "MessageKey" );
				convertDictionary.Add( "A", "MessageArg" );
				convertDictionary.Add( "M", "UpdatedMissionInfos" );
			}
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with a default Response when the text does not decode to a non-empty JSON
		/// object, e.g. "[]", "{}" or a bare number.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Response deserializedObject, bool isShorten = true )
		{
			var d = Json.Deserialize( jsonString ) as System.Collections.IDictionary;
			if ( d == null || d.Count == 0 )
			{
				deserializedObject = new Response();
				return false;
			}
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Reads every Response field from a decoded dictionary and returns true once it finishes;
		/// it does not check d for emptiness itself.
		/// </summary>
		public static bool ParseJsonObject( System.Collections.IDictionary d, out Response deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Response();
			if ( isShorten )
			{
				// ErrorCode and BaseErrorCode are read through ParseEnum rather than ParseValue.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< ErrorCode >( d, "ErrorCode" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "A" );
				// The mission list is parsed with the per-item UserMissionInfo parser. isShorten
				// is passed along, so nested items are read with the same key style as this
				// object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
				
			}
			else
			{
				// The full-name branch mirrors the shortened one field for field.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< ErrorCode >( d, "ErrorCode" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageArg" );
				// Same nested parse under the long key; here the flag passed on is false.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
				
			}

			return true;
		}

		public static string EncodeJsonString( Response deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		/// <summary>
		/// Builds the MiniJSON map, and both encode entry points share this path. Output keys
		/// follow the same table that GetConvertDictionary returns.
		/// </summary>
		public static Dictionary< string, object > EncodeJsonObject( Response deserializedObject, bool isShorten = true )
		{
			var jsonObject = new Dictionary< string, object >();
			// A null Response encodes to an empty map, which ParseJsonObject(string) later rejects
			// as a failure.
			if ( deserializedObject == null )
			{
				return jsonObject;
			}
			if ( isShorten == true )
			{
				{
					// Enums are written with ToString(), which gives the member name, or the
					// number as text if the value matches no member.
					jsonObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				}
				{
					// Strings are added only when non-null, so a missing "P" after a round trip
					// means ServicePath was null.
					if ( deserializedObject.ServicePath != null )
					{
						jsonObject.Add( "P", deserializedObject.ServicePath );
					}
				}
				{
					// Longs and booleans are written as invariant-culture text: RequestLatency 42
					// becomes "42" and NeedUpdateAsset false becomes "False".
					jsonObject.Add( "L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "B", deserializedObject.BaseErrorCode.ToString() );
				}
				{
					if ( deserializedObject.MessageKey != null )
					{
						jsonObject.Add( "K", deserializedObject.MessageKey );
					}
				}
				{
					if ( deserializedObject.MessageArg != null )
					{
						jsonObject.Add( "A", deserializedObject.MessageArg );
					}
				}
			{
					// The mission list always gets a key. Each item is encoded with the
					// UserMissionInfo encoder and the same isShorten flag, so nested objects match
					// this object's key style.
					jsonObject.Add( "M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				}
				{
					jsonObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
				}
			}
			else
			{
				{
					// In the long-name branch keys equal the property names, and values use the
					// same conversions as above.
					jsonObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				}
				{
					if ( deserializedObject.ServicePath != null )
					{
						jsonObject.Add( "ServicePath", deserializedObject.ServicePath );
					}
				}
				{
					jsonObject.Add( "RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
				}
				{
					if ( deserializedObject.MessageKey != null )
					{
						jsonObject.Add( "MessageKey", deserializedObject.MessageKey );
					}
				}
				{
					if ( deserializedObject.MessageArg != null )
					{
						jsonObject.Add( "MessageArg", deserializedObject.MessageArg );
					}
				}
			{
					// Here the nested encoder gets isShorten false, so mission items also use long
					// names.
					jsonObject.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				}
				{
					jsonObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
				}
			}
			// Each key is added once per branch, so Dictionary.Add never meets a duplicate here.
			return jsonObject;
		}
	}
}
/** @endcond */
