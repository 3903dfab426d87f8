/*
 * Converts BattleLoadComplete.Request objects to and from MiniJSON text and dictionaries, with an
 * isShorten flag choosing one-letter or full-name keys for RequestTimeMs, VersionTimeMs, LoginId
 * and SessionId. Parsing a string rejects a null or empty result before the dictionary overload
 * reads each field. Encoding builds a dictionary of invariant-culture strings and serializes it.
 * GetConvertDictionary carries the same four name-letter pairs that the shortened branches
 * hard-code, so all three must change together.
 */
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_BattleLoadComplete_Request
    {
        public static string GetServiceName()
        {
            return BattleLoadComplete.Request.ServiceName;
        }
        /// <summary>
        /// Returns the forward map for true and the reverse map for false. Each letter must stay
        /// unique, or Dictionary.Add throws in the reverse branch.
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
        public static bool ParseJsonObject(string jsonString, out BattleLoadComplete.Request deserializedObject, bool isShorten = true)
        {
            // Input that is not a JSON object, or "{}", returns false
            // with a default request.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new BattleLoadComplete.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true after reading each field. BattleHashId, BattleId, ProcessTimeMs and
        /// IsUserRegistered use full names in both branches, so only R, V, L and S differ between
        /// the modes.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out BattleLoadComplete.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new BattleLoadComplete.Request();
            if (isShorten)
            {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                // In shortened mode, a dictionary that has "RequestTimeMs" but no "R" key does not
                // supply RequestTimeMs here; the key form of the payload must match the flag.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }
        /// <summary>
        /// Serializes the EncodeJsonObject result, so the string and dictionary forms carry the
        /// same keys.
        /// </summary>
        public static string EncodeJsonString(BattleLoadComplete.Request deserializedObject, bool isShorten = true)
        {
            var d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }
        /// <summary>
        /// A null request returns an empty dictionary. Null strings (BattleHashId, LoginId,
        /// SessionId) are left out, while the numeric and bool fields are always present as
        /// invariant-culture strings: a BattleId of 42 gives "42", and an IsUserRegistered of false
        /// gives "False".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(BattleLoadComplete.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null) return d;

            if (isShorten)
            {
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("S", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                // Uses the same fields and order as the shortened branch, with full names in place
                // of R, V, L and S.
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }

            return d;
        }
    }
}
