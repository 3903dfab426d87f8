/*
 * Converts a WebSocketEliteSummonRequest object to and from MiniJSON dictionaries, using the keys
 * EndTimeMs, LoginId and TargetLoginId, the same shape as the summon-agree converter. The string
 * parse overload accepts only text that yields a non-empty JSON object, and then defers to the
 * dictionary overload. That overload fills a new instance through BaseJsonDeserializer.ParseValue.
 * Encoding builds a dictionary with EncodeJsonObject, and EncodeJsonString serializes it with
 * MiniJSON.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Shared
{
    // class JsonDeserializer_Shared_DataClass_WebSocketEliteSummonRequest
    public static class JsonDeserializer_Shared_DataClass_WebSocketEliteSummonRequest{
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The flag is never read, and each call returns a new empty dictionary, so no keys are
        /// renamed for this type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.WebSocketEliteSummonRequest deserializedObject, bool isShorten = true)
        {
            // The as cast leaves d null when the parsed value is not a JSON object, such as a list
            // or a number, and avoids an invalid cast exception.
            IDictionary d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object also returns false. Callers always receive a non-null default
            // instance through the out parameter.
            if (d == null || d.Count == 0) {
                deserializedObject = new global::Shared.DataClass.WebSocketEliteSummonRequest();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. It does not check that keys exist, and leaves missing or mistyped
        /// values to BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.WebSocketEliteSummonRequest deserializedObject, bool isShorten = true)
        {
            deserializedObject = new global::Shared.DataClass.WebSocketEliteSummonRequest();
            // The two branches read the same keys, so isShorten has no effect on parsing here.
            if(isShorten) {
                // EndTimeMs
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else {
                // EndTimeMs
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            return true;
        }

        public static string EncodeJsonString(global::Shared.DataClass.WebSocketEliteSummonRequest deserializedObject, bool isShorten = true)
        {
            return global::MiniJSON.Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketEliteSummonRequest.EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Produces the dictionary that EncodeJsonString serializes. No JSON text is built here.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.WebSocketEliteSummonRequest deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // A null object returns an empty dictionary, which becomes {}, and the string overload
            // rejects that text on the way back.
            if(deserializedObject == null) {
                return dict;
            }
            // EndTimeMs is always written as a string using the invariant culture, so 1234 becomes
            // "1234". The login ids are written only when they are not null.
            if(isShorten) {
                // EndTimeMs
                dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
                // LoginId
                if(deserializedObject.LoginId != null)
                {
                    dict.Add("LoginId", deserializedObject.LoginId);
                }
                // TargetLoginId
                if(deserializedObject.TargetLoginId != null)
                {
                    dict.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
            }
            else {
                // EndTimeMs
                dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
                // LoginId
                if(deserializedObject.LoginId != null)
                {
                    dict.Add("LoginId", deserializedObject.LoginId);
                }
                // TargetLoginId
                if(deserializedObject.TargetLoginId != null)
                {
                    dict.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
            }
            // Each key is added once, since Dictionary.Add throws on a duplicate key.
            return dict;
        }

    }
}
