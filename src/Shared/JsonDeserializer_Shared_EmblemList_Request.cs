/*
 * Converts EmblemList.Request objects to and from MiniJSON dictionaries and strings, using either
 * short single-letter keys or full property names as chosen by isShorten. Parsing goes from a
 * string through Json.Deserialize into the dictionary overload, which reads each field with
 * BaseJsonDeserializer. Encoding builds a Dictionary<string, object> that EncodeJsonString hands
 * to Json.Serialize. GetConvertDictionary lists the key renames between the two forms, and the
 * parse and encode branches must agree with its pairs.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_EmblemList_Request
    {
        public static string GetServiceName()
        {
            return EmblemList.Request.ServiceName;
        }

        /// <summary>
        /// Returns the rename map for the four shortened keys: property name to letter when
        /// isPropertyToShorten is true, and letter to property name otherwise. ProcessTimeMs and
        /// IsUserRegistered are not in it because they keep their full names in both forms, as the
        /// parse and encode branches show.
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

        public static bool ParseJsonObject(string jsonString, out EmblemList.Request deserializedObject, bool isShorten = true)
        {
            // MiniJSON yields a dictionary only for a JSON object, so a top-level array, a scalar
            // or text that does not parse leaves d null here.
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Null or empty input still hands back a fresh default Request, so callers can read
            // the out value, but the false result marks that nothing was parsed.
            if (d == null || d.Count == 0) {
                deserializedObject = new EmblemList.Request();
                return false;
            } else {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        public static bool ParseJsonObject(IDictionary d, out EmblemList.Request deserializedObject, bool isShorten = true)
        {
            // Every field is assigned from d, and absent keys get whatever
            // BaseJsonDeserializer.ParseValue returns for them. This overload always returns true,
            // so only the string overload reports failure.
            deserializedObject = new EmblemList.Request();

            // ==========
            // request time to server
            // ==========
            if (isShorten){
                // Short mode reads letters only for the four mapped fields, while ProcessTimeMs
                // and IsUserRegistered are read under their full names in both modes.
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

        public static string EncodeJsonString(EmblemList.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(EmblemList.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null request encodes to an empty dictionary, which Json.Serialize writes as an
            // empty object.
            if (deserializedObject == null) {
                return d;
            }

            // ==========
            // request time to server
            // ==========
            if (isShorten) {
                // Numbers are stored as invariant-culture strings, so RequestTimeMs 12345 becomes
                // "R": "12345" whatever the thread culture is.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as null, so after a round trip the
                // key is simply missing.
                if (deserializedObject.LoginId != null) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("S", deserializedObject.SessionId);
                }
                // bool.ToString gives "True" or "False", which is stored as a string and not as a
                // JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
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
