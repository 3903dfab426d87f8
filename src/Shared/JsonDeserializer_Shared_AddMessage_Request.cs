/*
 * Converts AddMessage.Request objects to and from JSON through MiniJSON, using one of two key
 * modes chosen by the isShorten flag. In short mode RequestTimeMs, VersionTimeMs and SessionId are
 * stored under the keys R, V and S, and every other field keeps its full name;
 * GetConvertDictionary gives the same mapping in either direction. Reading turns a JSON string
 * into an IDictionary, then fills a new request field by field. Writing goes the other way: it
 * builds a Dictionary<string, object> and hands it to MiniJSON. The mapping, the reader and the
 * writer must all use the same keys, or a round trip loses fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_AddMessage_Request
    {
        /// <summary>
        /// Reads the name from AddMessage.Request instead of holding a literal, so the two cannot
        /// drift apart.
        /// </summary>
        public static string GetServiceName()
        {
            return AddMessage.Request.ServiceName;
        }

        /// <summary>
        /// Builds a new map on every call, so callers may change it freely. With
        /// isPropertyToShorten true it maps full names to short keys (RequestTimeMs -&gt; R). With
        /// false it maps short keys back to full names (S -&gt; SessionId). Only three properties
        /// have short forms; LoginId, Message, TimeMs and the rest are absent because they use
        /// their full names in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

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

        public static bool ParseJsonObject(string jsonString, out AddMessage.Request deserializedObject, bool isShorten = true)
        {
            // The "as IDictionary" cast turns any result that is not a JSON object into null, such
            // as an array, a bare string or a number, so the check below rejects it.
            var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // An empty object "{}" also counts as failure. In every failure case the out parameter
            // still receives a new default request rather than null, so callers must test the
            // returned bool.
            if (deserializedDictionary == null || deserializedDictionary.Count == 0)
            {
                deserializedObject = new AddMessage.Request();
                return false;
            }

            return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true and never checks which keys exist. Each field takes whatever
        /// BaseJsonDeserializer.ParseValue yields for its key, so success here means only that a
        /// dictionary was supplied.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out AddMessage.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new AddMessage.Request();
            // The two branches differ only in the keys for RequestTimeMs, VersionTimeMs and
            // SessionId. A new field must be added to both branches, to GetConvertDictionary and
            // to EncodeJsonObject under matching keys.
            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<String>(d, "NickName");
                deserializedObject.ReceiverId = BaseJsonDeserializer.ParseValue<String>(d, "ReceiverId");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<String>(d, "Message");
                deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "TimeMs");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<String>(d, "NickName");
                deserializedObject.ReceiverId = BaseJsonDeserializer.ParseValue<String>(d, "ReceiverId");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<String>(d, "Message");
                deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "TimeMs");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(AddMessage.Request deserializedObject, bool isShorten = true)
        {
            // Encodes to a dictionary first and lets MiniJSON write the text, so a null request
            // comes out as "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(AddMessage.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> returnedDictionary = new Dictionary<string, object>();
            // A null request gives an empty dictionary instead of throwing.
            if (deserializedObject == null)
                return returnedDictionary;

            if (isShorten)
            {
                // String fields are written only when they are non-null, so a null LoginId leaves
                // out the key entirely instead of writing JSON null.
                if (deserializedObject.LoginId != null)
                    returnedDictionary.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.NickName != null)
                    returnedDictionary.Add("NickName", deserializedObject.NickName);
                if (deserializedObject.ReceiverId != null)
                    returnedDictionary.Add("ReceiverId", deserializedObject.ReceiverId);
                if (deserializedObject.Message != null)
                    returnedDictionary.Add("Message", deserializedObject.Message);
                // Int64 fields are always written, as invariant-culture strings rather than JSON
                // numbers. For example, TimeMs 1700 becomes "1700" whatever the thread culture is.
                returnedDictionary.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.SessionId != null)
                    returnedDictionary.Add("S", deserializedObject.SessionId);
                // bool.ToString yields "True" or "False", so IsUserRegistered goes out as a
                // capitalised string. It has no short key in either mode.
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Writes the same fields in the same order as the short branch, under full names.
                // Dictionary.Add throws on a repeated key, so any new key must differ from every
                // other key in its branch.
                if (deserializedObject.LoginId != null)
                    returnedDictionary.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.NickName != null)
                    returnedDictionary.Add("NickName", deserializedObject.NickName);
                if (deserializedObject.ReceiverId != null)
                    returnedDictionary.Add("ReceiverId", deserializedObject.ReceiverId);
                if (deserializedObject.Message != null)
                    returnedDictionary.Add("Message", deserializedObject.Message);
                returnedDictionary.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.SessionId != null)
                    returnedDictionary.Add("SessionId", deserializedObject.SessionId);
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // A new dictionary is returned on each call and belongs to the caller.
            return returnedDictionary;
        }
    }
}
