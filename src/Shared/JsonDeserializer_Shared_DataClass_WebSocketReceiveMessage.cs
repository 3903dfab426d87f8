/*
 * Converts WebSocketReceiveMessage objects, made up only of four strings, to and from MiniJSON
 * data. ParseJsonObject(string) deserializes and rejects anything but a non-empty object, then the
 * dictionary overload fills a new object through BaseJsonDeserializer.ParseValue. EncodeJsonObject
 * builds the dictionary that EncodeJsonString serializes. Both isShorten branches read and write
 * the same full keys. With no numeric fields, no culture handling is needed.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketReceiveMessage
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Both branches are empty, so the returned map is empty for either flag.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketReceiveMessage deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A non-object top level or "{}" ends here with false and a default object in the out
            // parameter.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketReceiveMessage();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketReceiveMessage deserializedObject, bool isShorten = true)
        {
            // The new object is filled only from the four keys, so extra keys in the dictionary
            // are ignored. True is returned whether or not the expected keys exist.
            deserializedObject = new Shared.DataClass.WebSocketReceiveMessage();
            if (isShorten)
            {
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketReceiveMessage deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketReceiveMessage deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            // Null input gives an empty dictionary, so EncodeJsonString returns "{}".
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Every field here is optional on output. A message with all four strings null
                // also produces an empty dictionary, and its "{}" would be rejected by the string
                // parser.
                if (deserializedObject.NickName != null)
                serializer.Add("NickName", deserializedObject.NickName);
                if (deserializedObject.Message != null)
                serializer.Add("Message", deserializedObject.Message);
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // Identical to the short branch, so keep both in step when adding a field.
                if (deserializedObject.NickName != null)
                serializer.Add("NickName", deserializedObject.NickName);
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
