/*
 * Converts SeasonEventData to and from the dictionary form MiniJSON works with. It carries an int
 * Id, two long values StartDate and EndDate, and a string Title, each under its property name.
 * Text goes through MiniJSON.Json.Deserialize into an IDictionary and then into the dictionary
 * overload of ParseJsonObject. Encoding builds a Dictionary<string, object>, which
 * EncodeJsonString hands to MiniJSON.Json.Serialize. Both isShorten branches use the same keys and
 * GetConvertDictionary returns an empty map, so the flag does not change behaviour.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_SeasonEventData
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
        /// Text that is not a JSON object, or is an empty one, yields false and a new default
        /// SeasonEventData.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out SeasonEventData deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new SeasonEventData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true, and the new object is created before any field is read.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out SeasonEventData deserializedObject, bool isShorten = true) {
            deserializedObject = new SeasonEventData();

            if (isShorten) {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.StartDate = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartDate");
                deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndDate");
                deserializedObject.Title = BaseJsonDeserializer.ParseValue<System.String>(d, "Title");
            }
            else {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.StartDate = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartDate");
                deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndDate");
                deserializedObject.Title = BaseJsonDeserializer.ParseValue<System.String>(d, "Title");
            }

            return true;
        }

        public static string EncodeJsonString(SeasonEventData deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SeasonEventData deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null input encodes as an empty dictionary instead of throwing.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // StartDate and EndDate are written as invariant-culture digit strings, so no
                // group separators appear. For example, 1234567 becomes "1234567", not
                // "1,234,567".
                r.Add("StartDate", deserializedObject.StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("EndDate", deserializedObject.EndDate.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // A null Title is left out of the map rather than written as a JSON null.
                if (deserializedObject.Title != null)
                    r.Add("Title", deserializedObject.Title);
            }
            else {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("StartDate", deserializedObject.StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("EndDate", deserializedObject.EndDate.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (deserializedObject.Title != null)
                    r.Add("Title", deserializedObject.Title);
            }

            return r;
        }
    }
}
