/*
 * Converts a user's challenge rule entry, made of an index, an update type and a count, to and
 * from MiniJSON data. Text parsing decodes the text and passes a non-empty dictionary to the
 * dictionary overload, which fills a new object. Encoding builds a string-keyed dictionary with
 * invariant-culture numbers and the enum name, and EncodeJsonString serializes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserChallengeRuleData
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
        /// Returns false with a default object when the text does not decode to a non-empty JSON
        /// object, such as "{}". Otherwise it delegates to the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserChallengeRuleData deserializedObject, bool isShorten = true)
        {
            var d = (Json.Deserialize(jsonString) as IDictionary);
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserChallengeRuleData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Copies Index, Type and Count from d into a new object and returns true. Both branches
        /// read the same keys, so isShorten has no effect on the result here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserChallengeRuleData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserChallengeRuleData();
            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeRuleUpdateType>(d, "Type");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeRuleUpdateType>(d, "Type");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.UserChallengeRuleData deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null. Otherwise Index and Count become invariant-culture
        /// strings, so a Count of 12 becomes "12", and Type becomes its enum name. Both branches
        /// write the same three keys.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserChallengeRuleData deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject;
            }
            if (isShorten == true)
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("Type", deserializedObject.Type.ToString());
                jsonObject.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("Type", deserializedObject.Type.ToString());
                jsonObject.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            return jsonObject;
        }
        #endregion
    }
}
