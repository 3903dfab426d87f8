/*
 * Converts a TimeStatInfoWithMax, which holds MaxValue, Value and LastUpdatedTimeMs, to and from
 * MiniJSON dictionaries and strings. LevelUpInfo's converter calls the dictionary ParseJsonObject
 * and EncodeJsonObject here for its Sp and Bp members, passing its own isShorten flag. The string
 * parser rejects text that is not a non-empty object before handing the dictionary on.
 * EncodeJsonString serializes whatever EncodeJsonObject builds.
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
    /// Converts TimeStatInfoWithMax to and from JSON. It has the same fields as TimeStatInfo plus
    /// MaxValue, and none of them have short keys.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // The map is empty in both directions, so the encoder and the parser use full property
            // names however isShorten is set.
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
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.TimeStatInfoWithMax deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Returns false both for text that is not a JSON object and for "{}", which is what
            // encoding a null object produces.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.TimeStatInfoWithMax();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. Nothing here checks that Value stays within MaxValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.TimeStatInfoWithMax deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.TimeStatInfoWithMax();

            if (isShorten)
            {
                // The three reads are independent of one another, so their order here has no
                // effect on the result.
                deserializedObject.MaxValue = BaseJsonDeserializer.ParseValue<int>(d, "MaxValue");
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
                deserializedObject.LastUpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LastUpdatedTimeMs");
            }
            else
            {
                deserializedObject.MaxValue = BaseJsonDeserializer.ParseValue<int>(d, "MaxValue");
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
                deserializedObject.LastUpdatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "LastUpdatedTimeMs");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.TimeStatInfoWithMax deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null object yields an empty dictionary. Otherwise all three fields are written as
        /// invariant strings, so MaxValue 50 becomes "50".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.TimeStatInfoWithMax deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                // The parser looks each key up by name, so the order of these Add calls does not
                // affect reading the values back.
                dict.Add("MaxValue", deserializedObject.MaxValue.ToString(CultureInfo.InvariantCulture));
                dict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
                // The long timestamp is written as full decimal text rather than as a JSON number,
                // and the parser reads it back with ParseValue<long>.
                dict.Add("LastUpdatedTimeMs", deserializedObject.LastUpdatedTimeMs.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // This branch mirrors the one above. A key renamed in one branch must also change
                // in the other and in both parse branches.
                dict.Add("MaxValue", deserializedObject.MaxValue.ToString(CultureInfo.InvariantCulture));
                dict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
                dict.Add("LastUpdatedTimeMs", deserializedObject.LastUpdatedTimeMs.ToString(CultureInfo.InvariantCulture));
            }

            return dict;
        }
    }
}
