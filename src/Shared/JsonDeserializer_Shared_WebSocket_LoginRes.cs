/*
 * Converts LoginRes replies, whose sole field is the Success flag, to and from JSON through
 * MiniJSON. The string parser checks for a non-empty JSON object, and the dictionary parser then
 * reads Success with BaseJsonDeserializer.ParseValue<bool>. The encoder writes Success under the
 * same key, and EncodeJsonString serializes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_LoginRes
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

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.LoginRes deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Fails on text that does not decode to a non-empty object, still setting the out
            // value to a new LoginRes.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.LoginRes();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.LoginRes deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.WebSocket.LoginRes();

            if (isShorten == true)
            {
                // The encoder writes this value as the string "True" or "False", so
                // ParseValue<bool> has to accept that text for a round trip to give back the flag.
                deserializedObject.Success = BaseJsonDeserializer.ParseValue<bool>(d, "Success");
            }
            else
            {
                deserializedObject.Success = BaseJsonDeserializer.ParseValue<bool>(d, "Success");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.LoginRes deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.LoginRes deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // bool.ToString with a format provider returns "True" or "False" with a capital
                // first letter, and that text goes into the JSON as a string, not a JSON boolean.
                // The key is written for false too, so a non-null reply encodes to a non-empty
                // object.
                dic.Add("Success", deserializedObject.Success.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                dic.Add("Success", deserializedObject.Success.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
