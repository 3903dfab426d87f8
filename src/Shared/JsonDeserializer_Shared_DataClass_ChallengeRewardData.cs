/*
 * Converts a challenge reward record, made of an index, a reward type and a list of int values, to
 * and from MiniJSON data. The mission converter uses it for each entry of a mission's Reward list,
 * through ParseJsonObject and EncodeJsonObject. Text parsing rejects anything that is not a
 * non-empty JSON object. Encoding turns Index into an invariant-culture string and RewardType into
 * its enum name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeRewardData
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
        /// Returns false with a new default reward when the text decodes to null or an empty
        /// dictionary, for example "{}". Otherwise it delegates to the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ChallengeRewardData deserializedObject, bool isShorten = true)
        {
            var d = (Json.Deserialize(jsonString) as IDictionary);
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.ChallengeRewardData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads Index, RewardType and RewardValue into a new object and returns true. Both
        /// branches use identical keys, and the flag is not passed to any nested parser here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ChallengeRewardData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.ChallengeRewardData();
            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<int>(d, "RewardValue");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<int>(d, "RewardValue");
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.ChallengeRewardData deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null. Otherwise Index 7 becomes "7", RewardType becomes
        /// its enum name, and RewardValue is handed to EncodeArray&lt;int&gt; with no element
        /// encoder. Both branches write the same three keys.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ChallengeRewardData deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject;
            }
            if (isShorten == true)
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("RewardType", deserializedObject.RewardType.ToString());
                jsonObject.Add("RewardValue", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RewardValue));
            }
            else
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("RewardType", deserializedObject.RewardType.ToString());
                jsonObject.Add("RewardValue", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.RewardValue));
            }
            return jsonObject;
        }
        #endregion
    }
}
