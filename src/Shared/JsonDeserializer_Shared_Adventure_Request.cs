/*
 * Converts an adventure request between JSON text and a Shared.Adventure.Request object, and back
 * again. Decoding goes from MiniJSON's Json.Deserialize to a dictionary, and then each property is
 * read with BaseJsonDeserializer. Encoding fills a Dictionary<string, object> that MiniJSON then
 * serializes. A single isShorten flag picks the key set. RequestTimeMs, VersionTimeMs, LoginId and
 * SessionId use the one-letter keys R, V, L and S, and every other property keeps its full name.
 * Encoding and decoding must be called with the same flag value, or the keys will not match.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using Shared.Adventure;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Adventure_Request
    {
        public static string GetServiceName()
        {
            return Shared.Adventure.Request.ServiceName;
        }

        /// <summary>
        /// Builds the same four-pair key mapping used by the parse and encode methods, in either
        /// direction. With the default true it maps full names to short keys, such as
        /// "RequestTimeMs" to "R". With false it maps short keys back, such as "R" to
        /// "RequestTimeMs". Properties without a short form are left out.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Each call builds a new dictionary, so a caller may change the result without
            // affecting later calls.
            if (isPropertyToShorten)
            {
                dict.Add("RequestTimeMs", "R");
                dict.Add("VersionTimeMs", "V");
                dict.Add("LoginId", "L");
                dict.Add("SessionId", "S");
            }
            else
            {
                dict.Add("R", "RequestTimeMs");
                dict.Add("V", "VersionTimeMs");
                dict.Add("L", "LoginId");
                dict.Add("S", "SessionId");
            }
            return dict;
        }

		//search_tag_json_deserializer_parseJsonObject
        public static bool ParseJsonObject(string jsonString, out Shared.Adventure.Request deserializedObject, bool isShorten = true)
        {
            // Input that does not deserialize to a dictionary, such as a JSON array or a bare
            // value, becomes null here through the "as" cast.
            var d = Json.Deserialize( jsonString ) as IDictionary;
            // A null or empty dictionary still gives the caller a fresh default Request for the
            // out parameter, but returns false, so the two cases can be told apart.
            if( d == null || d.Count == 0 ) {
                deserializedObject = new Shared.Adventure.Request();
                return false;
            }
            // The only path that can return true from text input is through the dictionary
            // overload below.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads every property from an already-decoded dictionary. It always returns true once it
        /// finishes, because this method does no validation of its own.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.Adventure.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.Adventure.Request();
            // Only the R, V, L and S keys differ between the two branches. IsBranching,
            // ProcessTimeMs and IsUserRegistered are read under their full names either way.
            if (isShorten)
            {
                { deserializedObject.IsBranching = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsBranching" ); }
                { deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "R" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessTimeMs" ); }
                { deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "V" ); }
                { deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>   ( d, "L" ); }
                { deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>   ( d, "S" ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            else
            {
                { deserializedObject.IsBranching = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsBranching" ); }
                { deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "RequestTimeMs" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessTimeMs" ); }
                { deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "VersionTimeMs" ); }
                { deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>   ( d, "LoginId" ); }
                { deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>   ( d, "SessionId" ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            return true;
        }

        //search_tag_json_deserializer_encodeJsonString
        public static string EncodeJsonString(Shared.Adventure.Request deserializedObject, bool isShorten = true)
        {
            // Serializes whatever EncodeJsonObject returns, so a null request produces the JSON
            // text for an empty object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Writes the bool and long properties as invariant-culture strings rather than JSON
        /// numbers or booleans. For example, a RequestTimeMs of 1500 with isShorten true becomes
        /// "R": "1500", and a true IsBranching becomes "True".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Adventure.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null request yields an empty dictionary instead of throwing an exception.
            if (deserializedObject == null) { return d; }
            if (isShorten)
            {
                { d.Add("IsBranching", deserializedObject.IsBranching.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); }
                // Null strings are left out rather than written as JSON null, so the "L" key is
                // simply missing when LoginId is null.
                if( deserializedObject.LoginId != null )
                {
                    { d.Add("L", deserializedObject.LoginId); }
                }
                if( deserializedObject.SessionId != null )
                {
                    { d.Add("S", deserializedObject.SessionId); }
                }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { d.Add("IsBranching", deserializedObject.IsBranching.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); }
                if( deserializedObject.LoginId != null )
                {
                    { d.Add("LoginId", deserializedObject.LoginId); }
                }
                if( deserializedObject.SessionId != null )
                {
                    { d.Add("SessionId", deserializedObject.SessionId); }
                }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            // The keys added above are all different within each branch, so none of the Add calls
            // can fail on a duplicate key.
            return d;
        }
    }
}
