#region Auto Generated Code
// Generator environment is following.
//  namespace    : Shared.Storage
//  class        : Request
//  isDeserialize: true
//  engine       : System.ServiceModel.JsonSerializer
//  generateUtil : 1.4.0.0

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Static converter between Shared.Storage.Request objects and MiniJSON data. The four request
    /// fields R, V, L and S switch between letters and full names according to isShorten.
    /// </summary>
    public static class JsonDeserializer_Shared_Storage_Request
    {
        /// <summary>
        /// Unlike the response converters, this returns the ServiceName constant defined on
        /// Storage.Request.
        /// </summary>
        public static string GetServiceName()
        {
            return global::Shared.Storage.Request.ServiceName;
        }
        /// <summary>
        /// Maps only four request properties. ProcessTimeMs and IsUserRegistered are absent and
        /// keep their full names in both key styles. The letters "R" and "L" mean other fields in
        /// the response tables; each table belongs to one class, so they do not clash.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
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
        /// <summary>
        /// A non-object or empty parse result returns false with a default Request. Otherwise the
        /// result comes from the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out global::Shared.Storage.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new global::Shared.Storage.Request();
                return false;
            }
            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true once it has a dictionary. Missing keys are left to
        /// BaseJsonDeserializer to handle.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out global::Shared.Storage.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new global::Shared.Storage.Request();
            if (isShorten)
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                // ProcessTimeMs is read under its full name even in the short branch, consistent
                // with GetConvertDictionary.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }
        /// <summary>
        /// Encodes and then serializes; a null Request becomes an empty JSON object.
        /// </summary>
        public static string EncodeJsonString(global::Shared.Storage.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Timestamps become invariant-culture strings. LoginId and SessionId are written only when
        /// non-null, so a request without a session carries no "S" or "SessionId" key at all.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(global::Shared.Storage.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> jsonObject = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject; // 空のObjectを返す
            };
            if (isShorten)
            {
                // In this request form "R" holds RequestTimeMs; in the response converters the
                // same letter holds ResponseTimeMs.
                jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    jsonObject.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    jsonObject.Add("S", deserializedObject.SessionId);
                }
                // The flag is written as the string "True" or "False" under its full name in both
                // branches.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    jsonObject.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    jsonObject.Add("SessionId", deserializedObject.SessionId);
                }
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return jsonObject;
        }
    }
}
#endregion
