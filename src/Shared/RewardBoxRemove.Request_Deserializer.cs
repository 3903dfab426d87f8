/*
 * Converts a reward box removal request to and from MiniJSON dictionaries and strings, with the
 * same compact and long key forms and the same parse and encode flow as the response converter.
 * Only four request fields are shortened; MailSeq, ProcessTimeMs and IsUserRegistered keep their
 * full names in both forms. Letters are reused with other meanings on the response side, so "L"
 * here is LoginId while it is RequestLatency there, and a dictionary must be parsed with the
 * converter for its own type.
 */
namespace Shared {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;


    public static class JsonDeserializer_Shared_RewardBoxRemove_Request
    {
        /// <summary>
        /// Returns the service name defined on the request type, which the response converter
        /// leaves empty.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.RewardBoxRemove.Request.ServiceName;
        }
        
        /// <summary>
        /// Returns a new map each call, so callers may change it freely; fields absent here, such
        /// as MailSeq, are not renamed in either direction.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
                dic.Add("RequestTimeMs", "R");
                dic.Add("VersionTimeMs", "V");
                dic.Add("LoginId", "L");
                dic.Add("SessionId", "S");
            }
            else
            {
                dic.Add("R", "RequestTimeMs");
                dic.Add("V", "VersionTimeMs");
                dic.Add("L", "LoginId");
                dic.Add("S", "SessionId");
            }
            
            return dic;
        }

        /// <summary>
        /// Gives false and a default Request when the JSON is not an object or is an empty object;
        /// otherwise delegates to the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxRemove.Request deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.RewardBoxRemove.Request();

                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true once called, and absent keys are not reported here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxRemove.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RewardBoxRemove.Request();
            
            if (isShorten)
            {
                // MailSeq and ProcessTimeMs have no letter keys, so they are read by full name
                // even in compact mode.
                deserializedObject.MailSeq = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MailSeq");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                // EncodeJsonObject leaves LoginId and SessionId out when null, so a round trip of
                // a null value depends on how ParseValue handles a missing key.
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");

                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.MailSeq = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MailSeq");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");

                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            
            return true;
        }

        public static string EncodeJsonString(Shared.RewardBoxRemove.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxRemove.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            
            // A null request encodes to an empty dictionary, which EncodeJsonString serializes
            // without error.
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // Int64 values are stored as invariant-culture text, so a MailSeq of 42 is written
                // as "42" rather than as a JSON number.
                dic.Add("MailSeq", deserializedObject.MailSeq.ToString(CultureInfo.InvariantCulture));
                dic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null identifiers are omitted rather than written as null.
                if (deserializedObject.LoginId != null)
                {
                    dic.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dic.Add("S", deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long form differs from the compact branch only in the four renamed keys; keep
                // both branches and the parse method in step when adding a field.
                dic.Add("MailSeq", deserializedObject.MailSeq.ToString(CultureInfo.InvariantCulture));
                dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dic.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dic.Add("SessionId", deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return dic;
        }
    }
}
