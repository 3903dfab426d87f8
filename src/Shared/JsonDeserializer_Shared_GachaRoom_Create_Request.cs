/*
 * Converts a gacha room creation request to and from the dictionary form that MiniJSON reads and
 * writes, using either short or full key names. The string overloads only wrap the dictionary
 * ones. Parsing runs MiniJSON, checks for a non-empty object, then fills a fresh request field by
 * field. Encoding builds a dictionary and hands it to MiniJSON. The isShorten flag picks the key
 * set and must match on both ends, because a payload written with "R" is read back under "R" only
 * in shorten mode.
 */
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_GachaRoom_Create_Request
    {
        public static string GetServiceName()
        {
            return Shared.GachaRoom.Create.Request.ServiceName;
        }

        /// <summary>
        /// Returns a new map on each call: long to short when isPropertyToShorten is true, short to
        /// long otherwise. Only four fields have short forms. FriendIds, Role, ProcessTimeMs and
        /// IsUserRegistered are written under their full names in both modes, so they never appear
        /// here. The pairs must match the literal keys in ParseJsonObject and EncodeJsonObject.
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

        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.Create.Request deserializedObject, bool isShorten = true)
        {
            // The cast yields null when the JSON root is not an object, for example an array, so
            // that case falls into the failure branch below.
            System.Collections.IDictionary _jsonResult = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

            // An empty object such as "{}" also counts as failure; EncodeJsonObject produces this
            // for a null request. The out value is still set to a default request, so callers can
            // read it after a false return.
            if (_jsonResult == null || _jsonResult.Count == 0)
            {
                deserializedObject = new Shared.GachaRoom.Create.Request();
                return false;
            }
            else
            {
                return ParseJsonObject(_jsonResult, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Starts from a new request and overwrites every field from d, then reaches its only
        /// return with true. The empty-input check exists only in the string overload.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.Create.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.GachaRoom.Create.Request();

            // The two branches differ only in the keys for RequestTimeMs, VersionTimeMs, LoginId
            // and SessionId: "R", "V", "L" and "S" versus their full names.
            if (isShorten)
            {
                deserializedObject.FriendIds = BaseJsonDeserializer.ParseArray<string>(d, "FriendIds");
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GachaRoleType>(d, "Role");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.FriendIds = BaseJsonDeserializer.ParseArray<string>(d, "FriendIds");
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GachaRoleType>(d, "Role");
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
        /// Serializes the dictionary from EncodeJsonObject, so a null request yields "{}". The
        /// string ParseJsonObject then rejects that with false.
        /// </summary>
        public static string EncodeJsonString(Shared.GachaRoom.Create.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null request rather than throwing. Numbers and
        /// booleans are stored as invariant-culture strings, so 1500 becomes "1500" and true
        /// becomes "True" on any machine locale. Role is stored by its enum name.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.Create.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> _dic = new System.Collections.Generic.Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return _dic;
            }

            if (isShorten)
            {
                _dic.Add("FriendIds", BaseJsonDeserializer.EncodeArray(deserializedObject.FriendIds));
                _dic.Add("Role", deserializedObject.Role.ToString());
                _dic.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as JSON null, so the key is absent
                // from the output.
                if (deserializedObject.LoginId != null)
                {
                    _dic.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    _dic.Add("S", deserializedObject.SessionId);
                }
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same values in the same order; only the four
                // shortened keys differ.
                _dic.Add("FriendIds", BaseJsonDeserializer.EncodeArray(deserializedObject.FriendIds));
                _dic.Add("Role", deserializedObject.Role.ToString());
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
