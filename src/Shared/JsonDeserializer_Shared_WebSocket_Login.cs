/*
 * Converts Login messages, which hold a single LoginId string, to and from JSON through MiniJSON.
 * Parsing runs the text through MiniJSON.Json.Deserialize, rejects anything that is not a
 * non-empty object, then reads LoginId with BaseJsonDeserializer.ParseValue. Encoding writes
 * LoginId back under the same key. Both isShorten branches are the same.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_Login
    {
        public static string GetServiceName() { return String.Empty; }
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                // 変換対象外のため空
            }
            else
            {
                // 変換対象外のため空
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.Login deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Returns false for text that is not a JSON object with keys, with a new Login as the
            // out value.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.Login();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.Login deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.WebSocket.Login();

            if (isShorten == true)
            {
                // Only LoginId is read; other keys in the dictionary are ignored and the method
                // returns true.
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.Login deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.Login deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // A null LoginId leaves the dictionary empty, so EncodeJsonString gives "{}", and
                // passing that back to the string ParseJsonObject returns false.
                if (deserializedObject.LoginId != null) { dic.Add("LoginId", deserializedObject.LoginId); }
            }
            else
            {
                if (deserializedObject.LoginId != null) { dic.Add("LoginId", deserializedObject.LoginId); }
            }
            return dic;
        }
    }
}
