/*
 * Converts a CardRefresh Request to and from JSON text through MiniJSON dictionaries, using either
 * the full property names or the one-letter names from GetConvertDictionary. The string overload
 * of ParseJsonObject deserializes the text and hands the dictionary to the dictionary overload.
 * EncodeJsonString wraps EncodeJsonObject the same way, so a round trip works only when both sides
 * pass the same isShorten flag. ProcessTimeMs and IsUserRegistered have no short form and keep
 * their full names in both spellings.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.CardRefresh;

namespace Shared
{
    public static class JsonDeserializer_Shared_CardRefresh_Request
    {
        public static string GetServiceName()
        {
            return Request.ServiceName;
        }

        /// <summary>
        /// Returns the full-to-short name map when isPropertyToShorten is true and its exact
        /// inverse otherwise. Only four properties appear, so renaming keys with this map leaves
        /// ProcessTimeMs and IsUserRegistered untouched. The letters must stay in step with the
        /// keys used in ParseJsonObject and EncodeJsonObject below.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            if ( isPropertyToShorten )
            {
				d.Add( "RequestTimeMs", "R" );
				d.Add( "VersionTimeMs", "V" );
				d.Add( "LoginId", "L" );
				d.Add( "SessionId", "S" );
            }
            else
            {
				d.Add( "R", "RequestTimeMs" );
				d.Add( "V", "VersionTimeMs" );
				d.Add( "L", "LoginId" );
				d.Add( "S", "SessionId" );
            }
            return d;
        }

        public static bool ParseJsonObject( string jsonString, out Request deserializedObject, bool isShorten = true )
        {
            IDictionary dict = Json.Deserialize( jsonString ) as IDictionary;
            // Input that is not a JSON object, or an object with no members, yields a fresh
            // default Request and false. The text "{}" produced by encoding a null Request
            // therefore parses back to a default object and false.
            if ( dict == null || dict.Count == 0 )
            {
                deserializedObject = new Request();
                return false;
            }
            return ParseJsonObject( dict, out deserializedObject, isShorten );
        }
        /// <summary>
        /// Reads each field by the key for the chosen spelling and returns true whatever keys are
        /// present, so the result only says that a dictionary was supplied. What a missing key
        /// turns into is decided by BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Request deserializedObject, bool isShorten = true )
        {
            deserializedObject = new Request();
            if ( isShorten )
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "S" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "SessionId" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
            }
            return true;
        }

        public static string EncodeJsonString( Request deserializedObject, bool isShorten = true )
        {
            return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
        }
        public static Dictionary<string, object> EncodeJsonObject( Request deserializedObject, bool isShorten = true )
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null Request encodes as an empty object rather than failing.
            if ( deserializedObject == null )
            {
                return d;
            }
            if ( isShorten )
            {
                // Numbers are written as invariant-culture strings, so 1500 becomes "1500" with no
                // group separator whatever the current culture, and the JSON value is a string,
                // not a number.
                d.Add( "R", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "V", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
				// Null strings are left out instead of being written as JSON null, so the encoded
				// object simply lacks the key.
				if(deserializedObject.LoginId != null)
				{
					d.Add( "L", deserializedObject.LoginId );
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add( "S", deserializedObject.SessionId );
				}
                // Boolean.ToString gives "True" or "False", again stored as a string value.
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            else
            {
                d.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
				if(deserializedObject.LoginId != null)
				{
					d.Add( "LoginId", deserializedObject.LoginId );
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add( "SessionId", deserializedObject.SessionId );
				}
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            return d;
        }
    }
}
