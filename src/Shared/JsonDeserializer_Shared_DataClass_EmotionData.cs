/*
 * Converts EmotionData to and from MiniJSON dictionaries and JSON text. Decoding runs
 * MiniJSON.Json.Deserialize on the string and passes the result to the dictionary overload of
 * ParseJsonObject, which fills each field through BaseJsonDeserializer. Encoding builds a
 * Dictionary<string, object> in EncodeJsonObject, and EncodeJsonString serializes that dictionary.
 * The class holds no state, and both isShorten branches use the full property names as keys, so
 * the flag has no effect on the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_EmotionData
    {
        // Get service name
        public static string GetServiceName()
        {
            return "";
        }

        // Get property name conversion dictionary
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return dic;
        }

        // Parse JSON
        public static bool ParseJsonObject(string jsonString, out EmotionData deserializedObject, bool isShorten = true)
        {
            // The cast yields null when the parsed value is not a JSON object, such as a top-level
            // array or number.
            var result = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object "{}" is handled as a failure: the caller still receives a new
            // default EmotionData, but the method returns false.
            if (result == null || result.Count == 0)
            {
                deserializedObject = new EmotionData();
                return false;
            }
            return ParseJsonObject(result, out deserializedObject, isShorten);
        }
        
        // Parse JSON Object
        public static bool ParseJsonObject(IDictionary d, out EmotionData deserializedObject, bool isShorten = true)
        {
            // Always returns true and never checks which keys were present, so how an absent or
            // mistyped key is handled is left to BaseJsonDeserializer.
            deserializedObject = new Shared.DataClass.EmotionData();
            if (isShorten)
            {
                deserializedObject.EmotionId = BaseJsonDeserializer.ParseValue<int>(d, "EmotionId");
                deserializedObject.EmotionType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "EmotionType");
                deserializedObject.EmotionSpeaker = BaseJsonDeserializer.ParseEnum<EmotionSpeaker>(d, "EmotionSpeaker");
                deserializedObject.Text = BaseJsonDeserializer.ParseValue<string>(d, "Text");
            }
            else
            {
                deserializedObject.EmotionId = BaseJsonDeserializer.ParseValue<int>(d, "EmotionId");
                deserializedObject.EmotionType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "EmotionType");
                deserializedObject.EmotionSpeaker = BaseJsonDeserializer.ParseEnum<EmotionSpeaker>(d, "EmotionSpeaker");
                deserializedObject.Text = BaseJsonDeserializer.ParseValue<string>(d, "Text");
            }
            return true;
        }

        // Encode JSON
        public static string EncodeJsonString(EmotionData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // Encode JSON Object
        public static Dictionary<string, object> EncodeJsonObject(EmotionData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // Numbers are written as invariant-culture strings, so EmotionId 12 becomes the
                // JSON string "12" rather than a JSON number.
                dic.Add("EmotionId", System.Convert.ToString(deserializedObject.EmotionId, CultureInfo.InvariantCulture) );
                // Enums are written in their text form through Convert.ToString, which gives the
                // member name for a defined value.
                dic.Add("EmotionType", System.Convert.ToString(deserializedObject.EmotionType) );
                dic.Add("EmotionSpeaker", System.Convert.ToString(deserializedObject.EmotionSpeaker) );
                // A null Text is left out of the dictionary entirely instead of being written as a
                // JSON null.
                if (deserializedObject.Text != null) {
                    dic.Add("Text", deserializedObject.Text);
                }
            }
            else
            {
                dic.Add("EmotionId", System.Convert.ToString(deserializedObject.EmotionId, CultureInfo.InvariantCulture) );
                dic.Add("EmotionType", System.Convert.ToString(deserializedObject.EmotionType) );
                dic.Add("EmotionSpeaker", System.Convert.ToString(deserializedObject.EmotionSpeaker) );
                if (deserializedObject.Text != null) {
                    dic.Add("Text", deserializedObject.Text);
                }
            }
            
            return dic;
        }
    }
}
