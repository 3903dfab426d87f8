/*
 * Converts WebSocketSendMessage objects, which hold a message and two login ids, all strings,
 * between object form and MiniJSON dictionaries or JSON text. The string parser deserializes,
 * demands a non-empty object, and hands off to the dictionary parser, which fills a new object
 * through BaseJsonDeserializer.ParseValue. Encoding collects the non-null strings into a
 * dictionary for Json.Serialize. The isShorten flag is forwarded, but both branches use the same
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketSendMessage
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new empty map is returned for either flag value.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSendMessage deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Fails with false for "{}" or for a top-level array or scalar, still setting the out
            // value to a default object.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketSendMessage();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSendMessage deserializedObject, bool isShorten = true)
        {
            // Always ends in true, and keys absent from d are not reported.
            deserializedObject = new Shared.DataClass.WebSocketSendMessage();
            if (isShorten)
            {
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketSendMessage deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSendMessage deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            // Null encodes as an empty dictionary, which serializes to "{}".
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Each string is added only when non-null, so a round trip turns null fields into
                // missing keys. An object with all three strings null encodes to "{}", which
                // parses back as false.
                if (deserializedObject.Message != null)
                serializer.Add("Message", deserializedObject.Message);
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // Same keys as the short branch above.
                if (deserializedObject.Message != null)
                serializer.Add("Message", deserializedObject.Message);
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
