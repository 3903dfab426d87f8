/*
 * Converts a TimeStatInfo, which holds an int Value and a long LastUpdatedTimeMs, to and from
 * MiniJSON dictionaries and strings. The string parser checks that the text is a non-empty object,
 * and then the dictionary parser reads both keys. The encoder writes both fields as
 * invariant-culture text, and EncodeJsonString serializes that dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    /// <summary>
    /// Converts TimeStatInfo to and from JSON. It has no short keys, so both formats use "Value"
    /// and "LastUpdatedTimeMs".
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_TimeStatInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
            }
            else
            {
            }

            return dict;
        }

        /// <summary>
        /// Returns false with a default object for text that is not a non-empty JSON object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.TimeStatInfo deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Text such as "[1,2]" deserializes to a list, not a dictionary, so the cast gives
            // null and this returns false. "{}" is rejected by the Count check.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.TimeStatInfo();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true, whichever keys are present.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.TimeStatInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.TimeStatInfo();

            if (isShorten)
            {
                // Value is read as int and the timestamp as long, which matches the types the
                // encoder writes. An int could not hold a timestamp such as 1700000000000.
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
                deserializedObject.LastUpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LastUpdatedTimeMs");
            }
            else
            {
                // The keys are the same as above because no short names exist, so the flag has no
                // effect on this record.
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
                deserializedObject.LastUpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LastUpdatedTimeMs");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.TimeStatInfo deserializedObject, bool isShorten = true)
        {
            // Serializes the encoded dictionary, so a null object yields "{}".
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Both fields are written as invariant-culture strings. The long timestamp stays exact, so
        /// 1700000000000 is emitted as "1700000000000".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.TimeStatInfo deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                // Invariant culture keeps the sign and digits in a fixed form, so -5 is written as
                // "-5" whatever the device locale.
                dict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
                dict.Add("LastUpdatedTimeMs", deserializedObject.LastUpdatedTimeMs.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Must stay identical to the branch above until short keys are added to
                // GetConvertDictionary.
                dict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
                dict.Add("LastUpdatedTimeMs", deserializedObject.LastUpdatedTimeMs.ToString(CultureInfo.InvariantCulture));
            }

            return dict;
        }
    }
}
