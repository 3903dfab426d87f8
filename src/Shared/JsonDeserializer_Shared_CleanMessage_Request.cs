/*
 * Converts a CleanMessage Request to and from MiniJSON dictionaries and strings, using either
 * short keys or full property names depending on isShorten. The string parser deserializes the
 * text and passes the resulting dictionary to the dictionary parser. The string encoder builds a
 * dictionary with EncodeJsonObject and then serializes it. GetConvertDictionary lists only the
 * keys that differ between the two forms, so LoginId, ProcessTimeMs and IsUserRegistered are
 * spelled the same either way.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.CleanMessage;

namespace Shared
{
    public static class JsonDeserializer_Shared_CleanMessage_Request
    {
        public static string GetServiceName()
        {
            return Request.ServiceName;
        }

        /// <summary>
        /// The two branches must remain exact inverses. For example, the shortened map sends
        /// RequestTimeMs to R and the other sends R back to RequestTimeMs. Each short key must be
        /// unique within this class, because Dictionary.Add throws on a repeated key.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
        {
            // The as-cast yields null when the parsed value is not a JSON object, such as a
            // top-level array or number. That case and an empty object like {} both return false
            // with a default Request instead of throwing.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads each property from the key for the chosen form and returns true whichever keys are
        /// present. The flag must match how the dictionary was encoded, or R, V and S are looked up
        /// under the other spelling.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Request();

            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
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
            // A null Request encodes as an empty dictionary, which the string parser reports as a
            // failed parse if it is read back.
            if (deserializedObject == null) return d;
            if (isShorten)
            {
                // Null strings are left out entirely, while the numeric and boolean fields are
                // always present. Numbers are written as invariant-culture strings, so 1500
                // becomes "1500" regardless of the current culture, and the bool becomes "True" or
                // "False".
                if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
