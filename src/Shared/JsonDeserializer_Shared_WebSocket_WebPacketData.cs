/*
 * Converts WebPacketData, a pair of Type and Value strings, to and from JSON text using MiniJSON.
 * The string parser decodes the text, rejects results that are not non-empty objects, and passes
 * the dictionary on to be read key by key. EncodeJsonString serializes the dictionary built by
 * EncodeJsonObject. Value is handled as a plain string, so any structured content inside it stays
 * as text and is not parsed here.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_WebPacketData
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

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.WebPacketData deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Returns false with a new WebPacketData when the text is not a JSON object with at
            // least one key.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.WebPacketData();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.WebPacketData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.WebSocket.WebPacketData();

            if (isShorten == true)
            {
                // Type and Value are read independently, so a packet missing one of them still
                // yields true.
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<string>(d, "Type");
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<string>(d, "Value");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<string>(d, "Type");
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<string>(d, "Value");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.WebPacketData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.WebPacketData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // Each string is added only when not null. A packet with both null encodes to
                // "{}", which the string parser rejects on the way back.
                if (deserializedObject.Type != null) { dic.Add("Type", deserializedObject.Type); }
                if (deserializedObject.Value != null) { dic.Add("Value", deserializedObject.Value); }
            }
            else
            {
                if (deserializedObject.Type != null) { dic.Add("Type", deserializedObject.Type); }
                if (deserializedObject.Value != null) { dic.Add("Value", deserializedObject.Value); }
            }
            return dic;
        }
    }
}
