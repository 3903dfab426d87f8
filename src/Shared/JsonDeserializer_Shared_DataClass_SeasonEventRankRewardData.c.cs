/*
 * Converts SeasonEventRankRewardData to and from the dictionary form MiniJSON works with. It
 * carries three ints (Id, Rank and MaxRank), a RewardBoxType enum and an int array RewardValue,
 * all keyed by property name. Text is deserialized into an IDictionary and read field by field
 * through BaseJsonDeserializer. Encoding fills a Dictionary<string, object>, which
 * EncodeJsonString hands to MiniJSON.Json.Serialize. Both isShorten branches use the same keys and
 * GetConvertDictionary returns an empty map in each direction, so the flag has no effect on
 * results.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData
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
        /// Text that is not a non-empty JSON object, for example "[]" or "{}", returns false with a
        /// default object. "[]" fails because MiniJSON gives a list, so the as-cast to IDictionary
        /// yields null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out SeasonEventRankRewardData deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new SeasonEventRankRewardData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true and always hands back a newly created object, even when d lacks some
        /// keys.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out SeasonEventRankRewardData deserializedObject, bool isShorten = true) {
            deserializedObject = new SeasonEventRankRewardData();

            if (isShorten) {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.Rank = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Rank");
                deserializedObject.MaxRank = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxRank");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "RewardValue");
            }
            else {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.Rank = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Rank");
                deserializedObject.MaxRank = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxRank");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "RewardValue");
            }

            return true;
        }

        public static string EncodeJsonString(SeasonEventRankRewardData deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SeasonEventRankRewardData deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null input encodes as an empty dictionary, which MiniJSON writes as {}.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Rank and MaxRank are written as separate invariant-culture strings, for example
                // Rank 1 and MaxRank 10 give "1" and "10". No relation between the two is checked
                // here.
                r.Add("Rank", deserializedObject.Rank.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("MaxRank", deserializedObject.MaxRank.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The enum is stored by its ToString name, not its integer value, so renaming a
                // member changes the JSON.
                r.Add("RewardType", deserializedObject.RewardType.ToString());
                r.Add("RewardValue", BaseJsonDeserializer.EncodeArray(deserializedObject.RewardValue));
            }
            else {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("Rank", deserializedObject.Rank.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("MaxRank", deserializedObject.MaxRank.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("RewardType", deserializedObject.RewardType.ToString());
                r.Add("RewardValue", BaseJsonDeserializer.EncodeArray(deserializedObject.RewardValue));
            }

            return r;
        }
    }
}
