/*
 * Turns a Shared.CheatStat.Request into a MiniJSON dictionary or string and back again. A flag
 * chooses between compact keys and full property names. The fields are the same as in the
 * CheatRecover request plus an Int32 Value, and Value keeps its full key in both modes. Parsing
 * text first decodes it to an IDictionary and then copies each field into a new Request. Encoding
 * builds a dictionary that EncodeJsonString serialises.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared.CheatStat;

namespace Shared
{
    public static class JsonDeserializer_Shared_CheatStat_Request
    {
        /// <summary>
        /// Returns the ServiceName constant declared on CheatStat.Request.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.CheatStat.Request.ServiceName;
        }

        /// <summary>
        /// Returns a new map each call: full name to letter when true, letter to full name when
        /// false. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId are renamed, and the
        /// letters must match those used by the parse and encode methods here. Dictionary.Add
        /// throws on a repeated key, so any new pair needs a distinct key.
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
        /// The out value is always set. On text that is not a non-empty JSON object it is a default
        /// Request and the method returns false. Otherwise the dictionary overload decides the
        /// result.
        /// </summary>
        public static bool ParseJsonObject( string jsonString, out Shared.CheatStat.Request deserializedObject , bool isShorten = true )
        {
            IDictionary jsonObject = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;

            if ( jsonObject == null || jsonObject.Count == 0 )
            {
                deserializedObject = new Shared.CheatStat.Request();
                return( false );
            }

            return( ParseJsonObject( jsonObject, out deserializedObject , isShorten ) );
        }

        /// <summary>
        /// Always builds a new Request and returns true. Compact mode reads "R", "V", "L" and "S"
        /// for the four renamed fields, and full mode reads their property names. Type, Value,
        /// ProcessTimeMs and IsUserRegistered use the same keys in both. Value is read as Int32
        /// here, while the response reads it as Int64.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Shared.CheatStat.Request deserializedObject , bool isShorten = true )
        {
            deserializedObject = new Shared.CheatStat.Request();

            if ( isShorten )
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.CheatType>( d, "Type" );
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int32>( d, "Value" );
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "V" );
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "L" );
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "S" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.CheatType>( d, "Type" );
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int32>( d, "Value" );
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "RequestTimeMs" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "VersionTimeMs" );
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "LoginId" );
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "SessionId" );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }

            return( true );
        }

        /// <summary>
        /// Wraps EncodeJsonObject, so the string and dictionary forms always carry the same keys.
        /// </summary>
        public static string EncodeJsonString( Shared.CheatStat.Request deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> jsonData = EncodeJsonObject( deserializedObject , isShorten );
            return( MiniJSON.Json.Serialize( jsonData ) );
        }

        /// <summary>
        /// A null request yields an empty dictionary. Value and the time fields are stored as
        /// invariant-culture strings, so a Value of -3 is written as "-3" regardless of culture
        /// settings. Type is written by enum name.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject( Shared.CheatStat.Request deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            if ( deserializedObject == null )
            {
                return( d );
            }

            if ( isShorten )
            {
                d.Add( "Type", deserializedObject.Type.ToString() );
                d.Add( "Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture) );
                d.Add( "R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );

                // LoginId and SessionId are added only when non-null. An absent key therefore
                // stands for a null string rather than a JSON null.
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
                d.Add( "Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture) );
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
