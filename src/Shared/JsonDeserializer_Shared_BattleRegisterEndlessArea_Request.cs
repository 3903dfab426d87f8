/*
 * Converts the endless-area battle registration request to and from MiniJSON dictionaries and JSON
 * text, with keys in either a long or a shortened form. GetConvertDictionary gives the name
 * mapping for the four fields that have short keys, and ParseJsonObject and EncodeJsonObject
 * hard-code that same mapping, so all three must be changed together. Decoding runs from text to
 * IDictionary to Request, and encoding runs from Request to Dictionary<string, object> to text.
 * Both sides must pass the same isShorten flag, or every shortened field is looked up under the
 * wrong key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
namespace Shared
{
    public static class JsonDeserializer_Shared_BattleRegisterEndlessArea_Request
    {
        public static string GetServiceName(){ return BattleRegisterEndlessArea.Request.ServiceName; }
        /// <summary>
        /// With true the table maps the long name to the short key (LoginId to "L"), and with false
        /// it maps the other way ("L" to LoginId). DeckNo, Type, ProcessTimeMs and IsUserRegistered
        /// are not in it because they keep their full names in both forms.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var d = new Dictionary<string, string>();
            if(isPropertyToShorten)
            {
                d.Add("RequestTimeMs", "R");
                d.Add("VersionTimeMs", "V");
                d.Add("LoginId", "L");
                d.Add("SessionId", "S");
            }
            else
            {
                d.Add("R", "RequestTimeMs");
                d.Add("V", "VersionTimeMs");
                d.Add("L", "LoginId");
                d.Add("S", "SessionId");
            }
            return d;
        }
        /// <summary>
        /// Returns false when the text does not decode to a dictionary with at least one entry,
        /// such as "{}" or a JSON array. In that case the out value is still a new default Request,
        /// so callers never get null back.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out BattleRegisterEndlessArea.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0)
            {
                deserializedObject = new BattleRegisterEndlessArea.Request();
                return false;
            }
            else return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out BattleRegisterEndlessArea.Request deserializedObject, bool isShorten = true)
        {
            // A new Request is made before any key is read. This overload has no failure path and
            // returns true for any dictionary, so only the string overload can report empty or
            // non-object input.
            deserializedObject = new BattleRegisterEndlessArea.Request();
            if(isShorten)
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo");
                // System.Int32
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<DataClass.EndlessAreaBattleStartType>(d, "Type");
                // In this message "R" means RequestTimeMs, but the response converter uses "R" for
                // ResponseTimeMs. Short keys therefore only make sense together with the message
                // type.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                // System.Int64
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                // System.Int64
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                // System.Int64
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                // System.String
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                // System.String
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
                // System.Boolean
            }
            else
            {
                // The long-form branch differs from the short one only in the four mapped keys.
                // All other fields read the same key in both branches.
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo");
                // System.Int32
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<DataClass.EndlessAreaBattleStartType>(d, "Type");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                // System.Int64
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                // System.Int64
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                // System.Int64
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                // System.String
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                // System.String
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
                // System.Boolean
            }
            return true;
        }
        /// <summary>
        /// Serializes the dictionary built by EncodeJsonObject, so a null request becomes "{}".
        /// </summary>
        public static string EncodeJsonString(BattleRegisterEndlessArea.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        public static Dictionary<string, object> EncodeJsonObject(BattleRegisterEndlessArea.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // Null input returns an empty dictionary instead of throwing.
            if(deserializedObject == null) return d;
            if(isShorten)
            {
                // Numbers and booleans are stored as strings formatted with the invariant culture,
                // so the output does not depend on the machine's culture. For example, DeckNo 3
                // becomes "3" and IsUserRegistered true becomes "True". Type is written as its
                // enum name.
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                // System.Int32
                d.Add("Type", deserializedObject.Type.ToString());
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
                // System.String
                if(deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
                // System.String
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
            }
            else
            {
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                // System.Int32
                d.Add("Type", deserializedObject.Type.ToString());
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
                // System.String
                if(deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
                // System.String
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
            }
            return d;
        }
    }
}
