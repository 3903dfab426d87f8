/*
 * Converts AvatarAdventurePortraitInfo to and from MiniJSON data. Incoming text is parsed by
 * MiniJSON.Json.Deserialize and cast to IDictionary. The dictionary overload of ParseJsonObject
 * then fills the event type, the avatar type, and two arrays (Face strings and DurationMs
 * integers) through the BaseJsonDeserializer helpers. Encoding runs the other way:
 * EncodeJsonObject builds a string-keyed dictionary, and EncodeJsonString serializes it. Keys
 * equal the property names, and both isShorten branches use the same keys, so the flag does not
 * change which fields appear.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_AvatarAdventurePortraitInfo
    {
        public static string GetServiceName()
        {
            string result = string.Empty;
            return result;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out AvatarAdventurePortraitInfo deserializedObject, bool isShorten = true)
        {
            // The as cast gives null when the parsed value is not a dictionary, for example a
            // top-level JSON array. That case, like an object with no keys, goes to the failure
            // branch below.
            IDictionary idicData = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (idicData == null || idicData.Count == 0)
            {
                // Even on failure the out parameter gets a fresh default instance, so a caller
                // checking only the returned false still holds a non-null object.
                deserializedObject = new AvatarAdventurePortraitInfo();
                return false;
            }

            return ParseJsonObject(idicData, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out AvatarAdventurePortraitInfo deserializedObject, bool isShorten = true)
        {
            // The object is created before any key is read, and the method returns true
            // unconditionally. What a missing or mistyped key yields is decided inside the
            // BaseJsonDeserializer helpers, not here.
            deserializedObject = new AvatarAdventurePortraitInfo();
            if (isShorten)
            {
                deserializedObject.EventName = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarAdventureEventType>(d, "EventName");
                deserializedObject.AvatarName = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarType>(d, "AvatarName");
                deserializedObject.Face = BaseJsonDeserializer.ParseArray<System.String>(d, "Face");
                deserializedObject.DurationMs = BaseJsonDeserializer.ParseArray<System.Int32>(d, "DurationMs");
            }
            else
            {
                deserializedObject.EventName = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarAdventureEventType>(d, "EventName");
                deserializedObject.AvatarName = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AvatarType>(d, "AvatarName");
                deserializedObject.Face = BaseJsonDeserializer.ParseArray<System.String>(d, "Face");
                deserializedObject.DurationMs = BaseJsonDeserializer.ParseArray<System.Int32>(d, "DurationMs");
            }

            return true;
        }

        public static string EncodeJsonString(AvatarAdventurePortraitInfo deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(AvatarAdventurePortraitInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // A null input encodes to an empty dictionary, which EncodeJsonString serializes as an
            // empty JSON object instead of failing.
            if (deserializedObject == null)
            {
                return result;
            }

            if (isShorten)
            {
                // Enums are written as ToString text, which is the member name for a defined
                // value. A numeric value with no matching member would come out as its digits.
                result.Add("EventName", deserializedObject.EventName.ToString());
                result.Add("AvatarName", deserializedObject.AvatarName.ToString());
                result.Add("Face", BaseJsonDeserializer.EncodeArray(deserializedObject.Face));
                result.Add("DurationMs", BaseJsonDeserializer.EncodeArray(deserializedObject.DurationMs));
            }
            else
            {
                result.Add("EventName", deserializedObject.EventName.ToString());
                result.Add("AvatarName", deserializedObject.AvatarName.ToString());
                result.Add("Face", BaseJsonDeserializer.EncodeArray(deserializedObject.Face));
                result.Add("DurationMs", BaseJsonDeserializer.EncodeArray(deserializedObject.DurationMs));
            }

            return result;
        }
    }
}
