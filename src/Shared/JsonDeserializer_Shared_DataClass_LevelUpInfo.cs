/*
 * Turns a LevelUpInfo into a MiniJSON dictionary or string, and rebuilds one from JSON text or an
 * already parsed dictionary. Text parsing runs Json.Deserialize and then the dictionary overload.
 * That overload reads Level, MaxCost and MaxFriendCount directly and hands the Sp, Bp and
 * UserRewardInfo sub-objects to their own converters' ParseJsonObject. Encoding mirrors this:
 * EncodeJsonString serializes the dictionary that EncodeJsonObject builds, and EncodeJsonObject
 * calls the nested converters' encoders. Keys and the isShorten flag must agree between the
 * encoder and the parser for a round trip to restore the same values.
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
    /// Converts LevelUpInfo to and from JSON. It has no short keys of its own, but its nested stat
    /// and reward records receive the same isShorten flag.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_LevelUpInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty map because LevelUpInfo defines no shortened property names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Both branches are empty. Adding a short key means adding the long-to-short pair
            // here, its mirror in the else branch, and the new key in both the parse branches and
            // both the encode branches.
            if (isPropertyToShorten)
            {
            }
            else
            {
            }

            return dict;
        }

        /// <summary>
        /// Returns false with a default object when the text is not a non-empty JSON object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.LevelUpInfo deserializedObject, bool isShorten = true)
        {
            // Text such as "[1,2]" deserializes to a list, not a dictionary, so the cast gives
            // null and the method reports failure. "{}" passes the cast but fails the Count check.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.LevelUpInfo();
                return false;
            }

            // The same isShorten flag is passed on, so the dictionary overload and every nested
            // converter read one key format.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. Missing nested objects are left to BaseJsonDeserializer.ParseClass.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.LevelUpInfo deserializedObject, bool isShorten = true)
        {
            // A fresh object is filled field by field, and a field whose key is absent gets
            // whatever ParseValue or ParseClass returns for it.
            deserializedObject = new Shared.DataClass.LevelUpInfo();

            if (isShorten)
            {
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                // Sp and Bp share the TimeStatInfoWithMax format, so a change to that converter
                // affects both.
                deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
                deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
                deserializedObject.MaxCost = BaseJsonDeserializer.ParseValue<int>(d, "MaxCost");
                deserializedObject.MaxFriendCount = BaseJsonDeserializer.ParseValue<int>(d, "MaxFriendCount");
                // UserRewardInfo is parsed by its own converter with this flag, so its keys must
                // have been written in the format this flag selects.
                deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
            }
            else
            {
                // This branch reads the same keys as the shortened one because LevelUpInfo has no
                // short names. Only the flag forwarded to the nested parsers differs.
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
                deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
                deserializedObject.MaxCost = BaseJsonDeserializer.ParseValue<int>(d, "MaxCost");
                deserializedObject.MaxFriendCount = BaseJsonDeserializer.ParseValue<int>(d, "MaxFriendCount");
                deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.LevelUpInfo deserializedObject, bool isShorten = true)
        {
            // A null object encodes as "{}", which the string overload of ParseJsonObject then
            // rejects with false.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null object. Ints become invariant strings, so MaxCost
        /// 30 is written as "30".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.LevelUpInfo deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                // Dictionary.Add throws on a duplicate key, so each key may appear only once per
                // branch.
                dict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
                // A null Sp, Bp or UserRewardInfo is left out entirely instead of being written as
                // null.
                if (deserializedObject.Sp != null) { dict.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Sp, isShorten)); }
                if (deserializedObject.Bp != null) { dict.Add("Bp", JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Bp, isShorten)); }
                // MaxCost and MaxFriendCount are always written, even when zero. A zero is
                // therefore written as "0", not dropped the way a null nested object is.
                dict.Add("MaxCost", deserializedObject.MaxCost.ToString(CultureInfo.InvariantCulture));
                dict.Add("MaxFriendCount", deserializedObject.MaxFriendCount.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.UserRewardInfo != null) { dict.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten)); }
            }
            else
            {
                // Keep this branch in step with the one above. A key added to only one branch
                // would appear in only one format.
                dict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Sp != null) { dict.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Sp, isShorten)); }
                if (deserializedObject.Bp != null) { dict.Add("Bp", JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Bp, isShorten)); }
                dict.Add("MaxCost", deserializedObject.MaxCost.ToString(CultureInfo.InvariantCulture));
                dict.Add("MaxFriendCount", deserializedObject.MaxFriendCount.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.UserRewardInfo != null) { dict.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten)); }
            }

            return dict;
        }
    }
}
