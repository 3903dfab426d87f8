/*
 * Converts PopupData to and from MiniJSON dictionaries and JSON strings. Parsing goes from text
 * through MiniJSON.Json.Deserialize to the dictionary overload, which copies one int and four
 * strings into a new PopupData through BaseJsonDeserializer. Encoding reverses this in
 * EncodeJsonObject, writing the id as a string and dropping null strings, and EncodeJsonString
 * serializes the result. Both isShorten branches use the full property names, so the flag has no
 * effect, and the methods share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_PopupData
    {
        // Get service name
        public static string GetServiceName()
        {
            return "";
        }

        // Get property name conversion dictionary
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // No key renaming is defined, so either flag returns a new, empty dictionary.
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
        public static bool ParseJsonObject(string jsonString, out PopupData deserializedObject, bool isShorten = true)
        {
            var result = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Returns false with a default PopupData when the text does not parse to a JSON
            // object, or parses to one with no members.
            if (result == null || result.Count == 0)
            {
                deserializedObject = new PopupData();
                return false;
            }
            return ParseJsonObject(result, out deserializedObject, isShorten);
        }
        
        // Parse JSON Object
        public static bool ParseJsonObject(IDictionary d, out PopupData deserializedObject, bool isShorten = true)
        {
            // The overload taking a dictionary never reports failure; it always returns true once
            // the fields are read.
            deserializedObject = new Shared.DataClass.PopupData();
            if (isShorten)
            {
                // PopupId is the only numeric field; Content, ButtonText1, ButtonText2 and Image
                // are all read as strings.
                deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<int>(d, "PopupId");
                deserializedObject.Content = BaseJsonDeserializer.ParseValue<string>(d, "Content");
                deserializedObject.ButtonText1 = BaseJsonDeserializer.ParseValue<string>(d, "ButtonText1");
                deserializedObject.ButtonText2 = BaseJsonDeserializer.ParseValue<string>(d, "ButtonText2");
                deserializedObject.Image = BaseJsonDeserializer.ParseValue<string>(d, "Image");
            }
            else
            {
                // The keys here are identical to those in the branch above.
                deserializedObject.PopupId = BaseJsonDeserializer.ParseValue<int>(d, "PopupId");
                deserializedObject.Content = BaseJsonDeserializer.ParseValue<string>(d, "Content");
                deserializedObject.ButtonText1 = BaseJsonDeserializer.ParseValue<string>(d, "ButtonText1");
                deserializedObject.ButtonText2 = BaseJsonDeserializer.ParseValue<string>(d, "ButtonText2");
                deserializedObject.Image = BaseJsonDeserializer.ParseValue<string>(d, "Image");
            }
            return true;
        }

        // Encode JSON
        public static string EncodeJsonString(PopupData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // Encode JSON Object
        public static Dictionary<string, object> EncodeJsonObject(PopupData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            // A null PopupData yields an empty dictionary rather than an exception.
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // PopupId is always written, as an invariant-culture string such as "3".
                dic.Add("PopupId", System.Convert.ToString(deserializedObject.PopupId, CultureInfo.InvariantCulture) );
                // Each of the four string fields is added only when it is not null; a popup with
                // only Content set encodes to two keys, PopupId and Content.
                if (deserializedObject.Content != null) {
                    dic.Add("Content", deserializedObject.Content);
                }
                if (deserializedObject.ButtonText1 != null) {
                    dic.Add("ButtonText1", deserializedObject.ButtonText1);
                }
                if (deserializedObject.ButtonText2 != null) {
                    dic.Add("ButtonText2", deserializedObject.ButtonText2);
                }
                if (deserializedObject.Image != null) {
                    dic.Add("Image", deserializedObject.Image);
                }
            }
            else
            {
                // This branch writes the same keys in the same way as the branch above.
                dic.Add("PopupId", System.Convert.ToString(deserializedObject.PopupId, CultureInfo.InvariantCulture) );
                if (deserializedObject.Content != null) {
                    dic.Add("Content", deserializedObject.Content);
                }
                if (deserializedObject.ButtonText1 != null) {
                    dic.Add("ButtonText1", deserializedObject.ButtonText1);
                }
                if (deserializedObject.ButtonText2 != null) {
                    dic.Add("ButtonText2", deserializedObject.ButtonText2);
                }
                if (deserializedObject.Image != null) {
                    dic.Add("Image", deserializedObject.Image);
                }
            }
            
            return dic;
        }
    }
}
