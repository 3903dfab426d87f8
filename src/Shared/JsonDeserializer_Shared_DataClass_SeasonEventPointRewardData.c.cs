/*
 * Converts SeasonEventPointRewardData to and from the dictionary form MiniJSON works with. It
 * carries two ints, Id and Point, a RewardBoxType enum and an int array RewardValue, each under
 * its property name. Parsing deserializes text into an IDictionary and fills a new object through
 * BaseJsonDeserializer's ParseValue, ParseEnum and ParseArray. Encoding reverses this, with
 * BaseJsonDeserializer.EncodeArray producing the array value. isShorten chooses between two
 * identical branches and GetConvertDictionary is empty, so the output is the same for either flag
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData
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
        /// Returns false with a default object when the text is not a non-empty JSON object.
        /// Otherwise it returns the result of the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out SeasonEventPointRewardData deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new SeasonEventPointRewardData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true once the new object is filled; the return value does not depend on what d
        /// contains.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out SeasonEventPointRewardData deserializedObject, bool isShorten = true) {
            deserializedObject = new SeasonEventPointRewardData();

            if (isShorten) {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.Point = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Point");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "RewardValue");
            }
            else {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
                deserializedObject.Point = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Point");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RewardBoxType>(d, "RewardType");
                deserializedObject.RewardValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "RewardValue");
            }

            return true;
        }

        public static string EncodeJsonString(SeasonEventPointRewardData deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SeasonEventPointRewardData deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null input gives an empty dictionary rather than an exception.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Point is written as an invariant-culture string, for example 250 becomes "250".
                r.Add("Point", deserializedObject.Point.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Enum.ToString writes the member name, or the plain number when the value matches
                // no declared member. So the JSON normally carries names rather than integers.
                r.Add("RewardType", deserializedObject.RewardType.ToString());
                r.Add("RewardValue", BaseJsonDeserializer.EncodeArray(deserializedObject.RewardValue));
            }
            else {
                r.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("Point", deserializedObject.Point.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("RewardType", deserializedObject.RewardType.ToString());
                r.Add("RewardValue", BaseJsonDeserializer.EncodeArray(deserializedObject.RewardValue));
            }

            return r;
        }
    }
}
