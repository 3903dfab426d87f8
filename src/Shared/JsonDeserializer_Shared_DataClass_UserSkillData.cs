/*
 * Converts UserSkillData, a skill number and a cooldown, between object form and MiniJSON data.
 * The string overload checks that the text is a non-empty JSON object and delegates to the
 * dictionary overload, and encoding writes both values as invariant-culture strings. The isShorten
 * flag selects between two identical branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserSkillData
    {
        /// <summary>
        /// Always returns an empty string for this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Always a fresh, empty map, whichever way the flag is set.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserSkillData deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A null result or an empty object gives a default UserSkillData and false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserSkillData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true on every path. CoolTimeMs is read as Int64, so a value such as 5000000000
        /// does not overflow, while SkillNumber is read as Int32.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserSkillData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserSkillData();
            if (isShorten)
            {
                { deserializedObject.SkillNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillNumber"); }
                { deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "CoolTimeMs"); }
            }
            else
            {
                { deserializedObject.SkillNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillNumber"); }
                { deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "CoolTimeMs"); }
            }
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.UserSkillData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserSkillData deserializedObject, bool isShorten = true)
        {
            var ret = new Dictionary<string, object>();
            if (null == deserializedObject)
            {
                return ret;
            }

            // CoolTimeMs 1500 is written as the string "1500" and SkillNumber as its decimal text,
            // using the same keys in both branches.
            if (isShorten)
            {
                { ret.Add("SkillNumber", deserializedObject.SkillNumber.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { ret.Add("SkillNumber", deserializedObject.SkillNumber.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture)); }
            }
            return ret;
        }
    }
}
