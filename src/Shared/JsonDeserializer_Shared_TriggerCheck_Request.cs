/*
 * Converts a TriggerCheck request between its object form and JSON, using short or full key names
 * chosen by isShorten, which defaults to true. Parsing runs from text through MiniJSON into the
 * dictionary overload, and encoding runs from EncodeJsonObject into EncodeJsonString. Writer and
 * reader must use the same flag, and nothing is stored between calls.
 */
using Shared.TriggerCheck;
using MiniJSON;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;

namespace Shared
{
    // Shared.TriggerCheck.Request
    public static class JsonDeserializer_Shared_TriggerCheck_Request
    {
	    /// <summary>
	    /// Reads the name from the request type; the response converter returns an empty string
	    /// instead.
	    /// </summary>
	    public static string GetServiceName()
	    {
        	return Shared.TriggerCheck.Request.ServiceName;
	    }

        /// <summary>
        /// Only RequestTimeMs, VersionTimeMs, LoginId and SessionId have short keys. ProcessTimeMs
        /// and IsUserRegistered keep their full names in both modes. True maps full names to short
        /// keys, and false maps short keys to full names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if ( isPropertyToShorten ) {
				convertDictionary.Add( "RequestTimeMs", "R" );
				convertDictionary.Add( "VersionTimeMs", "V" );
				convertDictionary.Add( "LoginId", "L" );
				convertDictionary.Add( "SessionId", "S" );
			} else {
				convertDictionary.Add( "R", "RequestTimeMs" );
				convertDictionary.Add( "V", "VersionTimeMs" );
				convertDictionary.Add( "L", "LoginId" );
				convertDictionary.Add( "S", "SessionId" );
			}
			return convertDictionary;
        }

        /// <summary>
        /// Text that is not a JSON object, or an empty one such as "{}", gives false and a default
        /// request rather than a null out value.
        /// </summary>
        public static bool ParseJsonObject( string jsonString, out Shared.TriggerCheck.Request deserializedObject, bool isShorten = true )
        {
			IDictionary dictionary = Json.Deserialize( jsonString ) as IDictionary;
			if ( dictionary == null || dictionary.Count == 0 ) {
				deserializedObject = new Shared.TriggerCheck.Request();
				return false;
			}
			return ParseJsonObject( dictionary, out deserializedObject, isShorten );
        }

        /// <summary>
        /// Returns true once d has been read. The new request is created first so the out parameter
        /// is set before any field lookup.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Shared.TriggerCheck.Request deserializedObject, bool isShorten = true )
        {
            deserializedObject = new Shared.TriggerCheck.Request();

			// These keys must match the ones EncodeJsonObject writes. "R" is RequestTimeMs in
			// requests but ResponseTimeMs in responses.
			if ( isShorten ) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
			} else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "SessionId" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
			}

            return true;
        }

        public static string EncodeJsonString( Shared.TriggerCheck.Request deserializedObject, bool isShorten = true )
        {
            return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
        }

        /// <summary>
        /// A null request gives an empty dictionary, which serializes to "{}".
        /// </summary>
        public static Dictionary< string, object > EncodeJsonObject( Shared.TriggerCheck.Request deserializedObject, bool isShorten = true )
        {
            var dictionary = new Dictionary< string, object >();

            if ( deserializedObject == null ) {
                return dictionary;
            }

            if ( isShorten ) {
                // Numbers and booleans go out as invariant-culture strings, so a RequestTimeMs of
                // 1500 becomes "1500" in any locale.
                dictionary.Add( "R", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "V", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
                // A null LoginId or SessionId is omitted rather than written as null.
                if ( deserializedObject.LoginId != null ) {
                    dictionary.Add( "L", deserializedObject.LoginId );
                }
                if ( deserializedObject.SessionId != null ) {
                    dictionary.Add( "S", deserializedObject.SessionId );
                }
                dictionary.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            } else {
                // This branch must list the same fields as the short branch, and both branches of
                // ParseJsonObject must agree with it.
                dictionary.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                dictionary.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
                if ( deserializedObject.LoginId != null ) {
                    dictionary.Add( "LoginId", deserializedObject.LoginId );
                }
                if ( deserializedObject.SessionId != null ) {
                    dictionary.Add( "SessionId", deserializedObject.SessionId );
                }
                dictionary.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }

            return dictionary;
        }
    }
}
