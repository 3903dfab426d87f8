/*
 * Converts the booster cheat request between its typed object and MiniJSON dictionaries or JSON
 * text. A shorten flag renames four request-header fields to one-letter keys, and the booster
 * settings keep their full names. It follows the same parse and encode pattern as the response
 * mapper above.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_CheatBooster_Request
    {
        /// <summary>
        /// Unlike the response mapper, this one reports the service name defined on the request
        /// type itself.
        /// </summary>
        public static string GetServiceName() { return Shared.CheatBooster.Request.ServiceName; }

        /// <summary>
        /// Covers only RequestTimeMs, VersionTimeMs, LoginId and SessionId. ProcessTimeMs and the
        /// booster fields have no short form. Here "R" and "L" stand for RequestTimeMs and LoginId,
        /// not for the response fields that use the same letters.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> _dic = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
                _dic.Add("RequestTimeMs", "R");
                _dic.Add("VersionTimeMs", "V");
                _dic.Add("LoginId", "L");
                _dic.Add("SessionId", "S");
            }
            else
            {
                _dic.Add("R", "RequestTimeMs");
                _dic.Add("V", "VersionTimeMs");
                _dic.Add("L", "LoginId");
                _dic.Add("S", "SessionId");
            }

            return _dic;
        }

        /// <summary>
        /// Rejects text whose top level is not a non-empty JSON object and returns false with a new
        /// default request. Otherwise it parses through the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.CheatBooster.Request deserializedObject, bool isShorten = true)
        {
            var _dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (_dic == null || _dic.Count == 0)
            {
                deserializedObject = new Shared.CheatBooster.Request();
                return false;
            }

            return ParseJsonObject(_dic, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always assigns a new request and returns true, reading the keys chosen by the shorten
        /// flag.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CheatBooster.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.CheatBooster.Request();

            if (isShorten)
            {
                // BoosterType, TimeSec, Percentage, ProcessTimeMs and IsUserRegistered use full
                // names in both branches. Only the four header fields switch to short keys.
                deserializedObject.BoosterType = BaseJsonDeserializer.ParseValue<string>(d, "BoosterType");
                deserializedObject.TimeSec = BaseJsonDeserializer.ParseValue<int>(d, "TimeSec");
                deserializedObject.Percentage = BaseJsonDeserializer.ParseValue<int>(d, "Percentage");
                // The shortened keys "R", "V", "L" and "S" must match GetConvertDictionary and the
                // keys that EncodeJsonObject writes.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.BoosterType = BaseJsonDeserializer.ParseValue<string>(d, "BoosterType");
                deserializedObject.TimeSec = BaseJsonDeserializer.ParseValue<int>(d, "TimeSec");
                deserializedObject.Percentage = BaseJsonDeserializer.ParseValue<int>(d, "Percentage");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.CheatBooster.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null request. Otherwise it writes each field under the
        /// same key that ParseJsonObject reads in that mode.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CheatBooster.Request deserializedObject, bool isShorten = true)
        {
            var _dic = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null) { return _dic; }

            if (isShorten)
            {
                // Null strings are omitted rather than written as null, for BoosterType, LoginId
                // and SessionId alike.
                if (deserializedObject.BoosterType != null)
                {
                    _dic.Add("BoosterType", deserializedObject.BoosterType);
                }
                // Integers are written as invariant-culture strings, so a TimeSec of 60 becomes
                // "60".
                _dic.Add("TimeSec", deserializedObject.TimeSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("Percentage", deserializedObject.Percentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    _dic.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    _dic.Add("S", deserializedObject.SessionId);
                }
                // The boolean is written as "True" or "False" under its full name in both modes.
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.BoosterType != null)
                {
                    _dic.Add("BoosterType", deserializedObject.BoosterType);
                }
                _dic.Add("TimeSec", deserializedObject.TimeSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("Percentage", deserializedObject.Percentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    _dic.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    _dic.Add("SessionId", deserializedObject.SessionId);
                }
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return _dic;
        }
    }
}
