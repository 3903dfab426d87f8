/*
 * Converts a challenge rule record, made of an index, a text, a value type and a count, to and
 * from MiniJSON data. The mission converter uses it for each entry of a mission's Rule list. Text
 * input must decode to a non-empty JSON object, or parsing returns false with a default rule.
 * Encoding writes numbers as invariant-culture strings, enums by name, and leaves out Text when it
 * is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData
    {
        #region Common

        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
            }
            return convertDictionary;
        }

        /// <summary>
        /// Returns false, and still outputs a new default rule, when the text is not a JSON object
        /// or is an empty one. Otherwise the dictionary overload does the work.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ChallengeRuleRefineData deserializedObject, bool isShorten = true)
        {
            var d = (Json.Deserialize(jsonString) as IDictionary);
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.ChallengeRuleRefineData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads the four keys into a new rule and returns true. The isShorten branches are
        /// identical, and no nested parser receives the flag.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ChallengeRuleRefineData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.ChallengeRuleRefineData();
            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Text = BaseJsonDeserializer.ParseValue<string>(d, "Text");
                deserializedObject.ValueType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeValueType>(d, "ValueType");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Text = BaseJsonDeserializer.ParseValue<string>(d, "Text");
                deserializedObject.ValueType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeValueType>(d, "ValueType");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.ChallengeRuleRefineData deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null. Otherwise Count 5 becomes "5" via the invariant
        /// culture and ValueType becomes its enum name, in the same key order that ParseJsonObject
        /// reads.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ChallengeRuleRefineData deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject;
            }
            if (isShorten == true)
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                // A null Text produces no Text key, rather than a JSON null.
                if (deserializedObject.Text != null)
                {
                    jsonObject.Add("Text", deserializedObject.Text);
                }
                jsonObject.Add("ValueType", deserializedObject.ValueType.ToString());
                jsonObject.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Text != null)
                {
                    jsonObject.Add("Text", deserializedObject.Text);
                }
                jsonObject.Add("ValueType", deserializedObject.ValueType.ToString());
                jsonObject.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            return jsonObject;
        }
        #endregion
    }
}
