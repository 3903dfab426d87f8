/*
 * Converts a GetErrorLog Request to and from MiniJSON dictionaries and strings, choosing short or
 * full keys through isShorten. The string parser deserializes the text and delegates to the
 * dictionary parser, and the string encoder serializes the dictionary built by EncodeJsonObject.
 * The shape matches the CleanMessage request except for an added Date string, and here LoginId is
 * shortened to L.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.GetErrorLog;

namespace Shared
{
    public static class JsonDeserializer_Shared_GetErrorLog_Request
    {
        public static string GetServiceName()
        {
            return Request.ServiceName;
        }

        /// <summary>
        /// LoginId gets the short key L in this class, unlike the CleanMessage request, where it
        /// keeps its full name. Date, ProcessTimeMs and IsUserRegistered have no entry, so they are
        /// spelled identically in both forms. Each short key must be unique, because Dictionary.Add
        /// throws on duplicates.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
        {
            // Returns false with a default Request when the text is not a JSON object or is an
            // object with no members, such as {}.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads every field under the key for the chosen form and returns true without checking
        /// which keys existed. If a full-name payload is read with isShorten true, the parser looks
        /// for L instead of LoginId, so LoginId gets whatever ParseValue yields for a missing key.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Request();

            if (isShorten)
            {
                // Date has no short form, so the same key is read in both branches. It stays a
                // string and its contents are not parsed.
                deserializedObject.Date = BaseJsonDeserializer.ParseValue<string>(d, "Date");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.Date = BaseJsonDeserializer.ParseValue<string>(d, "Date");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null Request becomes an empty dictionary, which a later string parse treats as a
            // failure.
            if (deserializedObject == null) return d;
            if (isShorten)
            {
                // Date, LoginId and SessionId are omitted when null. The three time fields and
                // IsUserRegistered are always written as invariant-culture strings, so a
                // VersionTimeMs of 42 is written as "42" and the bool as "True" or "False".
                if (deserializedObject.Date != null) d.Add("Date", deserializedObject.Date);
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.Date != null) d.Add("Date", deserializedObject.Date);
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
