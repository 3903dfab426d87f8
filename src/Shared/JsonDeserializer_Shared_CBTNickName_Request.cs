/*
 * Converts the CBTNickName request between its object form and the dictionaries and JSON text that
 * MiniJSON reads and writes. An isShorten flag picks the key scheme: either one-letter keys for
 * four properties, or full property names. ProcessTimeMs and IsUserRegistered keep their full
 * names in both schemes. Decoding runs from string to IDictionary to object, and encoding runs
 * from object to dictionary to string. A reader must pass the same flag the writer used, or the
 * short and long keys won't line up.
 */
namespace Shared
{
    using System.Collections;
    using System.Collections.Generic;
    using MiniJSON;

    public static class JsonDeserializer_Shared_CBTNickName_Request
    {
        public static string GetServiceName()
        {
            return CBTNickName.Request.ServiceName;
        }

        /// <summary>
        /// When isPropertyToShorten is true, maps each shortened property name to its one-letter
        /// key; otherwise it maps the other way. ProcessTimeMs and IsUserRegistered are absent
        /// because they are never shortened, so a lookup for them finds nothing in either
        /// direction.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                result.Add("RequestTimeMs", "R");
                result.Add("VersionTimeMs", "V");
                result.Add("LoginId", "L");
                result.Add("SessionId", "S");
            }
            else
            {
                result.Add("R", "RequestTimeMs");
                result.Add("V", "VersionTimeMs");
                result.Add("L", "LoginId");
                result.Add("S", "SessionId");
            }

            return result;
        }

        /// <summary>
        /// Returns false with a fresh, unfilled request when the text isn't a JSON object or is an
        /// empty one. For example, "[]" deserializes to a list, so the cast yields null, and "{}"
        /// gives a dictionary with a count of zero.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out CBTNickName.Request deserializedObject, bool isShorten = true)
        {
            var dic = Json.Deserialize(jsonString) as IDictionary;

            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new CBTNickName.Request();
                return false;
            }

            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out CBTNickName.Request deserializedObject, bool isShorten = true)
        {
            // The out object is created before any key is read, so the caller always gets an
            // instance. This overload returns true whichever keys are present or missing.
            deserializedObject = new CBTNickName.Request();

            if (isShorten)
            {
                // These short keys must match the ones EncodeJsonObject writes and
                // GetConvertDictionary lists; changing a letter in only one place breaks round
                // trips.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(CBTNickName.Request deserializedObject, bool isShorten = true)
        {
            // A null request encodes to an empty dictionary, which serializes to "{}".
            // ParseJsonObject(string) rejects that with false, so null does not round-trip.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(CBTNickName.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null) return d;

            if (isShorten)
            {
                // Numbers are stored as invariant-culture strings, so the JSON carries them
                // quoted. A RequestTimeMs of 1500 becomes "1500" whatever the machine's locale.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as JSON null, so the reading side
                // sees the key as absent.
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                // bool.ToString yields "True" or "False", so the value is written as text rather
                // than as a JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
