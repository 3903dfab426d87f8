/*
 * Converts SelectEmblem.Request objects to and from MiniJSON dictionaries and strings; the request
 * carries the selected EmblemIndex plus the header fields shared with other requests. Parsing goes
 * from a string through Json.Deserialize into the dictionary overload. Encoding builds a
 * dictionary that EncodeJsonString serializes. The isShorten flag switches only the four header
 * keys listed by GetConvertDictionary to single letters, while EmblemIndex, ProcessTimeMs and
 * IsUserRegistered use full names in both modes.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_SelectEmblem_Request
    {
        public static string GetServiceName()
        {
            return SelectEmblem.Request.ServiceName;
        }

        /// <summary>
        /// Rename map between property names and letters for RequestTimeMs, VersionTimeMs, LoginId
        /// and SessionId, whose direction flips with isPropertyToShorten. For example, true maps
        /// "LoginId" to "L", and false maps "L" back to "LoginId".
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var d = new Dictionary<string, string>();
            if (isPropertyToShorten) {
                d.Add("RequestTimeMs", "R");
                d.Add("VersionTimeMs", "V");
                d.Add("LoginId", "L");
                d.Add("SessionId", "S");
            } else {
                d.Add("R", "RequestTimeMs");
                d.Add("V", "VersionTimeMs");
                d.Add("L", "LoginId");
                d.Add("S", "SessionId");
            }
            return d;
        }

        public static bool ParseJsonObject(string jsonString, out SelectEmblem.Request deserializedObject, bool isShorten = true)
        {
            // Anything other than a JSON object at the top level, or text that does not parse,
            // makes d null.
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Null or empty input returns false together with a default SelectEmblem.Request, so
            // the out value is never left unassigned.
            if (d == null || d.Count == 0) {
                deserializedObject = new SelectEmblem.Request();
                return false;
            } else {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        public static bool ParseJsonObject(IDictionary d, out SelectEmblem.Request deserializedObject, bool isShorten = true)
        {
            // Always returns true. Every field is set from d, and absent keys get whatever
            // ParseValue yields for them.
            deserializedObject = new SelectEmblem.Request();

            // ==========
            // EmblemIndex
            // ==========
            if (isShorten){
                // EmblemIndex uses the same key in both modes.
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
            }else{
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
            }

            // ==========
            // request time to server
            // ==========
            if (isShorten){
                // Only the four mapped header fields are read by letter, while ProcessTimeMs and
                // IsUserRegistered keep their full names.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }else{
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(SelectEmblem.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SelectEmblem.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // Null input yields an empty dictionary rather than null, so EncodeJsonString still
            // produces an empty JSON object.
            if (deserializedObject == null) {
                return d;
            }

            // ==========
            // EmblemIndex
            // ==========
            if (isShorten) {
                // The index is written as an invariant-culture string, so 7 becomes "7" whatever
                // the current culture is.
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // ==========
            // request time to server
            // ==========
            if (isShorten) {
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null LoginId or SessionId is left out rather than written as null.
                if (deserializedObject.LoginId != null) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("S", deserializedObject.SessionId);
                }
                // bool.ToString gives "True" or "False" here, which is stored as a string value.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                // Full mode writes the property names, which match the keys ParseJsonObject reads
                // when isShorten is false.
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
