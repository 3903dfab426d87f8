/*
 * Converts TriggerEventAdventureData to and from the dictionary form MiniJSON works with. It
 * carries a long EndTimeMs, three ints (ZoneNumber, Number and Level), an EventTriggerByType enum
 * Type and a string EventKey, each under its property name. The string overload of ParseJsonObject
 * deserializes the text into an IDictionary and passes it to the dictionary overload, which fills
 * a new object through BaseJsonDeserializer. EncodeJsonObject builds the reverse map and
 * EncodeJsonString serializes it. Both isShorten branches read and write identical keys and
 * GetConvertDictionary returns an empty map, so the flag does not alter results.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_TriggerEventAdventureData
        {
        public static string GetServiceName() {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
            Dictionary<string, string> conv = new Dictionary<string, string>();

            if (isPropertyToShorten) {
            }
            else {
            }

            return conv;
        }

        /// <summary>
        /// Returns false with a default object when MiniJSON yields null, a non-object value or an
        /// empty object. Otherwise it returns the result of the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out TriggerEventAdventureData deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new TriggerEventAdventureData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. Each field is read from d by its own key, so the order of keys in
        /// the JSON does not matter.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out TriggerEventAdventureData deserializedObject, bool isShorten = true) {
            deserializedObject = new TriggerEventAdventureData();

            if (isShorten) {
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ZoneNumber");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>(d, "Type");
                deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<System.String>(d, "EventKey");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
            }
            else {
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ZoneNumber");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTriggerByType>(d, "Type");
                deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<System.String>(d, "EventKey");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
            }

            return true;
        }

        public static string EncodeJsonString(TriggerEventAdventureData deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(TriggerEventAdventureData deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null input gives an empty dictionary instead of an exception.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                // EndTimeMs is written as an invariant-culture string, so the JSON carries it as a
                // string. For example, 90000 becomes "90000".
                r.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Type is written with Enum.ToString, which gives the member name, or the bare
                // number for a value that matches no declared member.
                r.Add("Type", deserializedObject.Type.ToString());

                // A null EventKey is left out of the map rather than written as null, so the key
                // is absent from the serialized JSON.
                if (deserializedObject.EventKey != null)
                    r.Add("EventKey", deserializedObject.EventKey);
                r.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("Level", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else {
                r.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("Type", deserializedObject.Type.ToString());

                if (deserializedObject.EventKey != null)
                    r.Add("EventKey", deserializedObject.EventKey);
                r.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("Level", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return r;
        }
    }
}
