/*
 * Converts an area-enter request between JSON text and a Shared.AreaEnter.Request object. It
 * follows the same pattern as the other request converters. Parsing runs MiniJSON's
 * Json.Deserialize to get a dictionary and then reads each property through BaseJsonDeserializer:
 * ParseValue for plain values, and ParseEnum for AreaType and Type. Encoding builds a
 * Dictionary<string, object> for MiniJSON to serialize. The isShorten flag changes only four keys:
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId become R, V, L and S. AreaId, AreaType,
 * DailyCountChecked, EventKey, Type, ProcessTimeMs and IsUserRegistered keep their full names in
 * both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using Shared.AreaEnter;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_AreaEnter_Request
    {
        /// <summary>
        /// Returns the ServiceName value that the Request type itself defines.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.AreaEnter.Request.ServiceName;
        }

        /// <summary>
        /// Covers only the four shortened properties, such as "SessionId" to "S", or "S" to
        /// "SessionId" when false. The area-specific fields have no short forms, so they never
        /// appear in this mapping.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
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
        public static bool ParseJsonObject(string jsonString, out Shared.AreaEnter.Request deserializedObject, bool isShorten = true)
        {
            // If the JSON text is not an object, the "as" cast produces null rather than an
            // exception.
            var d = Json.Deserialize( jsonString ) as IDictionary;
            // A null or empty dictionary returns false together with a new default Request, so the
            // out parameter is never left unassigned.
            if( d == null || d.Count == 0 ) {
                deserializedObject = new Shared.AreaEnter.Request();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Request from the dictionary and returns true unconditionally. Any handling
        /// of missing or badly typed entries is left to BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.AreaEnter.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.AreaEnter.Request();
            // The two branches differ only in which keys they read for the time, login and session
            // fields. AreaId, AreaType, DailyCountChecked, EventKey and Type are read under the
            // same names in both.
            if (isShorten)
            {
                { deserializedObject.AreaId = BaseJsonDeserializer.ParseValue<int>   ( d, "AreaId" ); }
                { deserializedObject.AreaType = BaseJsonDeserializer.ParseEnum<Shared.AreaEnter.AdventureAreaType>   ( d, "AreaType" ); }
                { deserializedObject.DailyCountChecked = BaseJsonDeserializer.ParseValue<bool>   ( d, "DailyCountChecked" ); }
                { deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>   ( d, "EventKey" ); }
                { deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>   ( d, "Type" ); }
                { deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "R" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessTimeMs" ); }
                { deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "V" ); }
                { deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>   ( d, "L" ); }
                { deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>   ( d, "S" ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            else
            {
                { deserializedObject.AreaId = BaseJsonDeserializer.ParseValue<int>   ( d, "AreaId" ); }
                { deserializedObject.AreaType = BaseJsonDeserializer.ParseEnum<Shared.AreaEnter.AdventureAreaType>   ( d, "AreaType" ); }
                { deserializedObject.DailyCountChecked = BaseJsonDeserializer.ParseValue<bool>   ( d, "DailyCountChecked" ); }
                { deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>   ( d, "EventKey" ); }
                { deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>   ( d, "Type" ); }
                { deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "RequestTimeMs" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessTimeMs" ); }
                { deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "VersionTimeMs" ); }
                { deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>   ( d, "LoginId" ); }
                { deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>   ( d, "SessionId" ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            // Reaching this line does not mean any expected key was present in the dictionary.
            return true;
        }

        //search_tag_json_deserializer_encodeJsonString
        public static string EncodeJsonString(Shared.AreaEnter.Request deserializedObject, bool isShorten = true)
        {
            // Wraps EncodeJsonObject, so the null handling and string formatting rules there also
            // apply to the JSON text.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Enums are written with ToString(), which gives the member name. Ints, longs and bools
        /// are written as invariant-culture strings. For example, an AreaId of 12 is written as
        /// "12" and a false DailyCountChecked as "False".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.AreaEnter.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null request encodes as an empty dictionary.
            if (deserializedObject == null) { return d; }
            // Keys are added in the same order in both branches, and only the four shortened names
            // change.
            if (isShorten)
            {
                { d.Add("AreaId", deserializedObject.AreaId.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("AreaType", deserializedObject.AreaType.ToString()); }
                { d.Add("DailyCountChecked", deserializedObject.DailyCountChecked.ToString(CultureInfo.InvariantCulture)); }
                // EventKey is added only when it is non-null. The same rule applies to LoginId and
                // SessionId, so these keys can be absent from the output.
                if( deserializedObject.EventKey != null )
                {
                    { d.Add("EventKey", deserializedObject.EventKey); }
                }
                { d.Add("Type", deserializedObject.Type.ToString()); }
                { d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); }
                // With isShorten true, a non-null LoginId is written under "L".
                if( deserializedObject.LoginId != null )
                {
                    { d.Add("L", deserializedObject.LoginId); }
                }
                // With isShorten true, a non-null SessionId is written under "S".
                if( deserializedObject.SessionId != null )
                {
                    { d.Add("S", deserializedObject.SessionId); }
                }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { d.Add("AreaId", deserializedObject.AreaId.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("AreaType", deserializedObject.AreaType.ToString()); }
                { d.Add("DailyCountChecked", deserializedObject.DailyCountChecked.ToString(CultureInfo.InvariantCulture)); }
                // A null EventKey is left out in the long-key form as well.
                if( deserializedObject.EventKey != null )
                {
                    { d.Add("EventKey", deserializedObject.EventKey); }
                }
                { d.Add("Type", deserializedObject.Type.ToString()); }
                { d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); }
                // In the long-key form, LoginId keeps its full name as the key.
                if( deserializedObject.LoginId != null )
                {
                    { d.Add("LoginId", deserializedObject.LoginId); }
                }
                // In the long-key form, SessionId keeps its full name as the key.
                if( deserializedObject.SessionId != null )
                {
                    { d.Add("SessionId", deserializedObject.SessionId); }
                }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            // Each branch adds distinct keys, so none of the Add calls can throw on a duplicate
            // key.
            return d;
        }
    }
}
