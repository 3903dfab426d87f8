/*
 * Converts a Shared.CheatRecover.Request to and from MiniJSON dictionaries and strings. A bool on
 * each method picks between compact one-letter keys for four fields and full property names.
 * Fields without a short form keep their full name in both modes. Decoding goes from text through
 * MiniJSON.Json.Deserialize into the IDictionary overload, which fills a fresh Request. Encoding
 * runs the other way, with EncodeJsonString wrapping EncodeJsonObject, and both ends must use the
 * same flag or the keys won't match.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared.CheatRecover;

namespace Shared
{
    public static class JsonDeserializer_Shared_CheatRecover_Request
    {
        /// <summary>
        /// Reads the name from the Request type itself, so it cannot drift from that type.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.CheatRecover.Request.ServiceName;
        }

        /// <summary>
        /// With true it maps full to short (RequestTimeMs to "R"), with false short to full ("R" to
        /// RequestTimeMs). Type, ProcessTimeMs and IsUserRegistered are absent because their keys
        /// never change. These letters must match the literals in ParseJsonObject and
        /// EncodeJsonObject.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            if ( isPropertyToShorten )
            {
                d.Add("RequestTimeMs", "R");
                d.Add("VersionTimeMs", "V");
                d.Add("LoginId", "L");
                d.Add("SessionId", "S");
            }
            else
            {
                d.Add("R", "RequestTimeMs");
                d.Add("V", "VersionTimeMs");
                d.Add("L", "LoginId");
                d.Add("S", "SessionId");
            }

            return( d );
        }

        /// <summary>
        /// If the text is not a JSON object, or is an object with no members such as "{}", the
        /// caller still gets a default Request through the out parameter and false is returned.
        /// </summary>
        public static bool ParseJsonObject( string jsonString, out Shared.CheatRecover.Request deserializedObject , bool isShorten = true )
        {
            IDictionary jsonObject = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;

            if ( jsonObject == null || jsonObject.Count == 0 )
            {
                deserializedObject = new Shared.CheatRecover.Request();
                return( false );
            }

            return( ParseJsonObject( jsonObject, out deserializedObject , isShorten ) );
        }

        /// <summary>
        /// isShorten picks the key set: true reads "R", "V", "L" and "S", false reads the full
        /// names, and the other three keys are the same in both. Every value goes through
        /// BaseJsonDeserializer, so a missing or mistyped entry is handled there. This overload
        /// returns true whatever the dictionary holds.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Shared.CheatRecover.Request deserializedObject , bool isShorten = true )
        {
            deserializedObject = new Shared.CheatRecover.Request();

            if ( isShorten )
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.CheatType>( d, "Type" );
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "V" );
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "L" );
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "S" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.CheatType>( d, "Type" );
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "RequestTimeMs" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "VersionTimeMs" );
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "LoginId" );
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "SessionId" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }

            return( true );
        }

        public static string EncodeJsonString( Shared.CheatRecover.Request deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> jsonData = EncodeJsonObject( deserializedObject , isShorten );
            return( MiniJSON.Json.Serialize( jsonData ) );
        }

        /// <summary>
        /// A null request gives an empty dictionary rather than an error. Numbers are written as
        /// invariant-culture strings, so a RequestTimeMs of 1500 becomes "R":"1500" whatever the
        /// thread culture. The enum is written by its name and the bool as "True" or "False".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject( Shared.CheatRecover.Request deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            if ( deserializedObject == null )
            {
                return( d );
            }

            if ( isShorten )
            {
                d.Add( "Type", deserializedObject.Type.ToString() );
                d.Add( "R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );

                // A null string is left out entirely instead of being written as JSON null, so the
                // decoder sees no "L" key.
                if ( deserializedObject.LoginId != null )
                {
                    d.Add( "L", deserializedObject.LoginId );
                }

                if ( deserializedObject.SessionId != null )
                {
                    d.Add( "S", deserializedObject.SessionId );
                }
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
            }
            else
            {
                d.Add( "Type", deserializedObject.Type.ToString() );
                d.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );

                if ( deserializedObject.LoginId != null )
                {
                    d.Add( "LoginId", deserializedObject.LoginId );
                }

                if ( deserializedObject.SessionId != null )
                {
                    d.Add( "SessionId", deserializedObject.SessionId );
                }
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
            }

            return( d );
        }
    }
}
