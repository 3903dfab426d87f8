/*
 * Converts Ping messages holding one Test string to and from JSON text through MiniJSON. A JSON
 * string is decoded, checked to be a non-empty object, then read by the dictionary overload.
 * Encoding builds a dictionary with the Test key and serializes it. The layout matches the Pong
 * converter key for key.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_Ping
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

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.Ping deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Returns false, with a new Ping as the out value, when the text is not a JSON object
            // or has no keys.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.Ping();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.Ping deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.WebSocket.Ping();

            if (isShorten == true)
            {
                // Reads Test as a string; the method returns true whether or not the key is
                // present.
                deserializedObject.Test = BaseJsonDeserializer.ParseValue<string>(d, "Test");
            }
            else
            {
                deserializedObject.Test = BaseJsonDeserializer.ParseValue<string>(d, "Test");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.Ping deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.Ping deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // Test is omitted when null, giving an empty dictionary and the text "{}", which
                // the string parser then rejects.
                if (deserializedObject.Test != null) { dic.Add("Test", deserializedObject.Test); }
            }
            else
            {
                if (deserializedObject.Test != null) { dic.Add("Test", deserializedObject.Test); }
            }
            return dic;
        }
    }
}
