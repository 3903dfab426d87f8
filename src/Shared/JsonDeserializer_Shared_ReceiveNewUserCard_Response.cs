/*
 * Converts a ReceiveNewUserCard response between its object form and JSON. An isShorten flag,
 * which defaults to true, chooses between single-letter keys and full property names. The string
 * ParseJsonObject parses text with MiniJSON and passes the resulting dictionary to the dictionary
 * overload, which reads each field through BaseJsonDeserializer. EncodeJsonObject builds the
 * outgoing dictionary and EncodeJsonString serializes it. The mission-info list is handled by the
 * UserMissionInfo converter in both directions, with the same flag passed down, so nested objects
 * use the same key style. No state is kept between calls.
 */
using Shared.ReceiveNewUserCard;
using MiniJSON;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;

namespace Shared
{
    // Shared.ReceiveNewUserCard.Response
    public static class JsonDeserializer_Shared_ReceiveNewUserCard_Response
    {
	    /// <summary>
	    /// The response type supplies no service name here, unlike the request, which returns
	    /// Request.ServiceName.
	    /// </summary>
	    public static string GetServiceName()
	    {
        	return string.Empty;
	    }

        /// <summary>
        /// Lists the ten fields that have letters; true maps full name to letter and false maps
        /// letter to full name. CardNumber and IsUserRegistered have no entry and keep their full
        /// names. Letters overlap with the request table but mean different fields: "R" is
        /// ResponseTimeMs here and RequestTimeMs there.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if ( isPropertyToShorten ) {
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
			} else {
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
        /// Gives false and a default response when the text does not parse to a JSON object or the
        /// object is empty, so the out value is never null. Otherwise the dictionary overload
        /// decides the result.
        /// </summary>
        public static bool ParseJsonObject( string jsonString, out Shared.ReceiveNewUserCard.Response deserializedObject, bool isShorten = true )
        {
			IDictionary dictionary = Json.Deserialize( jsonString ) as IDictionary;
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.ReceiveNewUserCard.Response();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
        }

        /// <summary>
        /// Creates the response before reading anything so the out parameter is always assigned,
        /// then fills every field from d. It returns true whichever keys were found, and missing
        /// values are left to BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Shared.ReceiveNewUserCard.Response deserializedObject, bool isShorten = true )
        {
            deserializedObject = new Shared.ReceiveNewUserCard.Response();

			if ( isShorten ) {
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardNumber" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "U" );
				// BaseErrorCode goes through ParseEnum rather than ParseValue, which pairs with
				// the ToString() form that EncodeJsonObject writes.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "A" );
				// Each element of the "M" array is parsed by the UserMissionInfo converter.
				// isShorten is forwarded so nested objects are read with this object's key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
			} else {
				deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "CardNumber" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageArg" );
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
			}

            return true;
        }

        public static string EncodeJsonString( Shared.ReceiveNewUserCard.Response deserializedObject, bool isShorten = true )
        {
            return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
        }

        /// <summary>
        /// A null response yields an empty dictionary. EncodeJsonString turns that into "{}", which
        /// the string ParseJsonObject reads back as false.
        /// </summary>
        public static Dictionary< string, object > EncodeJsonObject( Shared.ReceiveNewUserCard.Response deserializedObject, bool isShorten = true )
        {
            var dictionary = new Dictionary< string, object >();

            if ( deserializedObject == null ) {
                return dictionary;
            }

            if ( isShorten ) {
                // Value types are always written as invariant-culture strings: a RequestLatency of
                // 25 becomes "25", and NeedUpdateAsset becomes "True" or "False".
                dictionary.Add( "CardNumber", deserializedObject.CardNumber.ToString( CultureInfo.InvariantCulture ) );
                // A null string is left out rather than written as JSON null.
                if ( deserializedObject.ServicePath != null ) {
                    dictionary.Add( "P", deserializedObject.ServicePath );
                }
                dictionary.Add( "L", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "D", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "T", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "R", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "U", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                // The enum is written through ToString(), which gives the member name for a
                // defined value.
                dictionary.Add( "B", deserializedObject.BaseErrorCode.ToString() );
                if ( deserializedObject.MessageKey != null ) {
                    dictionary.Add( "K", deserializedObject.MessageKey );
                }
                if ( deserializedObject.MessageArg != null ) {
                    dictionary.Add( "A", deserializedObject.MessageArg );
                }
                // The "M" entry is always added. EncodeArray receives the list with the
                // UserMissionInfo encoder and the same flag, so nested keys match.
                dictionary.Add( "M", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >( deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                dictionary.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            } else {
                // Holds the same fields in the same order, keyed by property name. A new field
                // must be added to both branches here and to both branches of ParseJsonObject.
                dictionary.Add( "CardNumber", deserializedObject.CardNumber.ToString( CultureInfo.InvariantCulture ) );
                if ( deserializedObject.ServicePath != null ) {
                    dictionary.Add( "ServicePath", deserializedObject.ServicePath );
                }
                dictionary.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
                if ( deserializedObject.MessageKey != null ) {
                    dictionary.Add( "MessageKey", deserializedObject.MessageKey );
                }
                if ( deserializedObject.MessageArg != null ) {
                    dictionary.Add( "MessageArg", deserializedObject.MessageArg );
                }
                dictionary.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >( deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                dictionary.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }

            return dictionary;
        }
    }
}
