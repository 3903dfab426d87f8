/*
 * Converts a WebSocketEliteAway object to and from the loosely typed dictionaries that MiniJSON
 * reads and writes, using the keys Away, LoginId and TargetLoginId. The string ParseJsonObject
 * overload checks that the parsed text is a non-empty object and then hands it to the dictionary
 * overload, which fills a new instance field by field through BaseJsonDeserializer.ParseValue.
 * EncodeJsonString goes the other way. It builds a dictionary with EncodeJsonObject and serializes
 * it with MiniJSON. No state is shared between calls.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Shared
{
    // class JsonDeserializer_Shared_DataClass_WebSocketEliteAway
    public static class JsonDeserializer_Shared_DataClass_WebSocketEliteAway{
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The flag is never read, and each call returns a new empty dictionary, so this type has
        /// no key mapping in either direction.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.WebSocketEliteAway deserializedObject, bool isShorten = true)
        {
            // The as cast turns any top-level JSON value that is not an object, such as an array
            // or a number, into null instead of throwing.
            IDictionary d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A failed cast and an empty object such as {} both return false. The out parameter
            // still gets a new default instance, so callers can read it without a null check.
            if (d == null || d.Count == 0) {
                deserializedObject = new global::Shared.DataClass.WebSocketEliteAway();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.WebSocketEliteAway deserializedObject, bool isShorten = true)
        {
            // This overload returns true whatever keys the dictionary holds, because it never
            // checks them. What a missing or mistyped key yields is left to
            // BaseJsonDeserializer.ParseValue.
            deserializedObject = new global::Shared.DataClass.WebSocketEliteAway();
            // Both branches read the same literal keys, so isShorten does not change the outcome
            // for this type.
            if(isShorten) {
                // Away
                deserializedObject.Away = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Away");
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else {
                // Away
                deserializedObject.Away = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Away");
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            return true;
        }

        public static string EncodeJsonString(global::Shared.DataClass.WebSocketEliteAway deserializedObject, bool isShorten = true)
        {
            return global::MiniJSON.Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketEliteAway.EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.WebSocketEliteAway deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // A null object encodes to an empty dictionary. EncodeJsonString then writes it as {},
            // and the string ParseJsonObject overload rejects that text with false.
            if(deserializedObject == null) {
                return dict;
            }
            // Away is always written as a string made with the invariant culture, so true becomes
            // "True" rather than a JSON boolean. The two login ids are left out entirely when null
            // instead of being written as null.
            if(isShorten) {
                // Away
                dict.Add("Away", deserializedObject.Away.ToString(CultureInfo.InvariantCulture));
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
                // Away
                dict.Add("Away", deserializedObject.Away.ToString(CultureInfo.InvariantCulture));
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
            return dict;
        }

    }
}
