/*
 * Converts the NickName request to and from MiniJSON dictionaries and JSON text. The request
 * carries a NickName string plus the same timing and session fields as the CBTNickName request. An
 * isShorten flag selects one-letter keys for RequestTimeMs, VersionTimeMs, LoginId and SessionId,
 * or full names for them. NickName, ProcessTimeMs and IsUserRegistered use full names either way.
 * The string overload of ParseJsonObject deserializes and delegates to the dictionary overload,
 * and EncodeJsonString wraps EncodeJsonObject, so key changes belong in the dictionary-level pair,
 * once per branch.
 */
namespace Shared
{
    using System.Collections;
    using System.Collections.Generic;
    using MiniJSON;

    public static class JsonDeserializer_Shared_NickName_Request
    {
        public static string GetServiceName()
        {
            return NickName.Request.ServiceName;
        }

        /// <summary>
        /// Lists only the four renamed properties; NickName is missing in both directions because
        /// its key never changes.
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
        /// False here means the input was not a non-empty JSON object. The out value is then a new
        /// request with no fields set, never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out NickName.Request deserializedObject, bool isShorten = true)
        {
            var dic = Json.Deserialize(jsonString) as IDictionary;

            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new NickName.Request();
                return false;
            }

            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true as soon as it has a dictionary; it never checks whether any expected key
        /// was present.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out NickName.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new NickName.Request();

            if (isShorten)
            {
                // NickName and the other full-name keys are read the same way in both branches;
                // only R, V, L and S differ from the else branch.
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(NickName.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(NickName.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null) return d;

            if (isShorten)
            {
                // A null NickName produces no key, so the name cannot be told apart from a missing
                // key when the request is parsed back.
                if (deserializedObject.NickName != null)
                {
                    d.Add("NickName", deserializedObject.NickName);
                }
                // Long values are written as invariant-culture strings. With isShorten true, a
                // VersionTimeMs of 42 is stored under "V" as "42"; otherwise it goes under
                // "VersionTimeMs".
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                // Writes "True" or "False" as text, under the unshortened key in both branches.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // This branch must stay key-for-key in step with the else branch of
                // ParseJsonObject(IDictionary), because a dictionary built here is read back with
                // isShorten false.
                if (deserializedObject.NickName != null)
                {
                    d.Add("NickName", deserializedObject.NickName);
                }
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
