/*
 * Converts UserBuffData, eleven scalar fields, between object form and MiniJSON data. The string
 * parser checks that the text is a non-empty JSON object and then delegates to the dictionary
 * parser, which reads every key through BaseJsonDeserializer with its own numeric or boolean type.
 * EncodeJsonObject writes each field back as an invariant-culture string, and EncodeJsonString
 * serializes that dictionary. The isShorten flag selects between two identical branches, and
 * GetConvertDictionary supplies no key mapping, so the same keys are used in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Has no state, so every method can be called independently and in any order.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_UserBuffData
    {
        /// <summary>
        /// Always returns an empty string for this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Always an empty, newly allocated map, whatever the flag.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserBuffData deserializedObject, bool isShorten = true)
        {
            // A top-level array or scalar fails the as-cast to IDictionary and follows the same
            // path as unparseable text.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // On null or "{}" the caller gets a default UserBuffData and false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserBuffData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true on every path, so the result reports only that a dictionary was supplied,
        /// not that all eleven keys were present.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserBuffData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserBuffData();
            // EndTimeMs is read as Int64 while DurationMs and IntervalMs are Int32, which caps
            // those two at 2147483647 ms, about 24.8 days; a value such as 3000000000 fits only
            // EndTimeMs. IsPassive is read as a Boolean, and both branches read the same keys.
            if (isShorten)
            {
                { deserializedObject.BuffIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffIndex"); }
                { deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId"); }
                { deserializedObject.DurationMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DurationMs"); }
                { deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs"); }
                { deserializedObject.IsPassive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsPassive"); }
                { deserializedObject.ValueA = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ValueA"); }
                { deserializedObject.ValueB = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ValueB"); }
                { deserializedObject.IntervalMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "IntervalMs"); }
                { deserializedObject.BuffStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStack"); }
                { deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
            }
            else
            {
                { deserializedObject.BuffIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffIndex"); }
                { deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId"); }
                { deserializedObject.DurationMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DurationMs"); }
                { deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs"); }
                { deserializedObject.IsPassive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsPassive"); }
                { deserializedObject.ValueA = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ValueA"); }
                { deserializedObject.ValueB = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ValueB"); }
                { deserializedObject.IntervalMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "IntervalMs"); }
                { deserializedObject.BuffStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStack"); }
                { deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
            }
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.UserBuffData deserializedObject, bool isShorten = true)
        {
            // Wraps EncodeJsonObject, so null input becomes "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserBuffData deserializedObject, bool isShorten = true)
        {
            var ret = new Dictionary<string, object>();
            // Null gives an empty dictionary, so there is nothing for the encoding calls below to
            // run on.
            if (null == deserializedObject)
            {
                return ret;
            }

            // Every value becomes a string: EndTimeMs 3000000000 becomes "3000000000", and
            // IsPassive true becomes "True" with a capital letter, because Boolean.ToString
            // ignores the format provider. Keys must stay distinct, because Dictionary.Add throws
            // on a duplicate key.
            if (isShorten)
            {
                { ret.Add("BuffIndex", deserializedObject.BuffIndex.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("DurationMs", deserializedObject.DurationMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("IsPassive", deserializedObject.IsPassive.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("ValueA", deserializedObject.ValueA.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("ValueB", deserializedObject.ValueB.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("IntervalMs", deserializedObject.IntervalMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("BuffStack", deserializedObject.BuffStack.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { ret.Add("BuffIndex", deserializedObject.BuffIndex.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("DurationMs", deserializedObject.DurationMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("IsPassive", deserializedObject.IsPassive.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("ValueA", deserializedObject.ValueA.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("ValueB", deserializedObject.ValueB.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("IntervalMs", deserializedObject.IntervalMs.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("BuffStack", deserializedObject.BuffStack.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture)); }
            }
            return ret;
        }
    }
}
