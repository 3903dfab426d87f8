/*
 * Converts Logout messages, which carry no fields, to and from JSON through MiniJSON. The
 * dictionary parser reads nothing and returns a new Logout with true. The encoder returns an empty
 * dictionary for any input, which EncodeJsonString turns into "{}".
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_Logout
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

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.Logout deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Because the encoder writes no keys, the "{}" it produces lands in this branch.
            // Parsing an encoded Logout therefore returns false, though the out value is still a
            // new Logout.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.Logout();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.Logout deserializedObject, bool isShorten = true)
        {
            // Any keys in the dictionary are ignored; the result is a default Logout and true.
            deserializedObject = new Shared.WebSocket.Logout();

            if (isShorten == true)
            {
            }
            else
            {
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.Logout deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.Logout deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            // Both branches are empty, so null and non-null inputs alike produce an empty
            // dictionary.
            if ( isShorten == true )
            {
            }
            else
            {
            }
            return dic;
        }
    }
}
