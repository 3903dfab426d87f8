/*
 * Converts a challenge mission record to and from MiniJSON data, and sits at the top of a nested
 * chain. UserData goes through the ChallengeUserRefineData converter, Reward items through the
 * ChallengeRewardData converter, and Rule items through the ChallengeRuleRefineData converter,
 * each receiving the same isShorten flag. Text parsing returns false with a default object for
 * anything that is not a non-empty JSON object. Dictionary parsing fills every field. Encoding
 * writes numbers as invariant-culture strings and enums by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData
    {
        #region Common

        /// <summary>
        /// Returns the empty string and takes no input.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The map comes back empty for both flag values, because nothing is added inside the if
        /// block.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
            }
            return convertDictionary;
        }

        /// <summary>
        /// An empty object "{}" also returns false, because its Count is 0. The out parameter still
        /// receives a new default mission, so callers need no null check on it.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ChallengeMissionRefineData deserializedObject, bool isShorten = true)
        {
            // The as-cast yields null when the text is not a JSON object, for example a top-level
            // array or number. The check below treats that the same as an empty object.
            var d = (Json.Deserialize(jsonString) as IDictionary);
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.ChallengeMissionRefineData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Builds a new mission from d. The only return statement yields true. Both branches read
        /// identical key names, so isShorten matters only through what it passes to the nested
        /// UserData, Reward and Rule parsers.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ChallengeMissionRefineData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.ChallengeMissionRefineData();
            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeMissionType>(d, "Type");
                deserializedObject.Difficulty = BaseJsonDeserializer.ParseValue<int>(d, "Difficulty");
                deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<int>(d, "LimitLevel");
                deserializedObject.PrevMissionIndex = BaseJsonDeserializer.ParseValue<int>(d, "PrevMissionIndex");
                // UserData is a single nested object read with ParseClass, while Reward and Rule
                // below are lists read with ParseArray and a per-element parser.
                deserializedObject.UserData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeUserRefineData>(d, "UserData", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeUserRefineData.ParseJsonObject);
                deserializedObject.MonsterIndex = BaseJsonDeserializer.ParseValue<int>(d, "MonsterIndex");
                // MonsterSkill is a plain int list, so no element parser is given.
                deserializedObject.MonsterSkill = BaseJsonDeserializer.ParseArray<int>(d, "MonsterSkill");
                deserializedObject.Reward = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeRewardData>(d, "Reward", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRewardData.ParseJsonObject);
                deserializedObject.Rule = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeRuleRefineData>(d, "Rule", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData.ParseJsonObject);
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeMissionType>(d, "Type");
                deserializedObject.Difficulty = BaseJsonDeserializer.ParseValue<int>(d, "Difficulty");
                deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<int>(d, "LimitLevel");
                deserializedObject.PrevMissionIndex = BaseJsonDeserializer.ParseValue<int>(d, "PrevMissionIndex");
                deserializedObject.UserData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ChallengeUserRefineData>(d, "UserData", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeUserRefineData.ParseJsonObject);
                deserializedObject.MonsterIndex = BaseJsonDeserializer.ParseValue<int>(d, "MonsterIndex");
                deserializedObject.MonsterSkill = BaseJsonDeserializer.ParseArray<int>(d, "MonsterSkill");
                deserializedObject.Reward = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeRewardData>(d, "Reward", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRewardData.ParseJsonObject);
                deserializedObject.Rule = BaseJsonDeserializer.ParseArray<Shared.DataClass.ChallengeRuleRefineData>(d, "Rule", isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData.ParseJsonObject);
            }
            return true;
        }
        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject with MiniJSON. A null mission yields
        /// "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.DataClass.ChallengeMissionRefineData deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null. Otherwise it writes the same keys that
        /// ParseJsonObject reads, in the same order. Difficulty 3, for example, becomes the string
        /// "3" via the invariant culture, and Type becomes its enum name.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ChallengeMissionRefineData deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject;
            }
            if (isShorten == true)
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Name != null)
                {
                    jsonObject.Add("Name", deserializedObject.Name);
                }
                jsonObject.Add("Type", deserializedObject.Type.ToString());
                jsonObject.Add("Difficulty", deserializedObject.Difficulty.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("PrevMissionIndex", deserializedObject.PrevMissionIndex.ToString(CultureInfo.InvariantCulture));
                // UserData is left out when null. When present it is stored as a nested dictionary
                // rather than a string, so Json.Serialize writes it as an inner JSON object.
                if (deserializedObject.UserData != null)
                {
                    jsonObject.Add("UserData", Shared.JsonDeserializer_Shared_DataClass_ChallengeUserRefineData.EncodeJsonObject(deserializedObject.UserData, isShorten));
                }
                jsonObject.Add("MonsterIndex", deserializedObject.MonsterIndex.ToString(CultureInfo.InvariantCulture));
                // MonsterSkill goes through EncodeArray<int> with no element encoder. Reward and
                // Rule below use their own converters' EncodeJsonObject per element, with the same
                // isShorten flag.
                jsonObject.Add("MonsterSkill", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.MonsterSkill));
                jsonObject.Add("Reward", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeRewardData>(deserializedObject.Reward, isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRewardData.EncodeJsonObject));
                jsonObject.Add("Rule", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeRuleRefineData>(deserializedObject.Rule, isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData.EncodeJsonObject));
            }
            else
            {
                // This branch writes exactly the same keys as the one above, including the null
                // checks for Name and UserData.
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Name != null)
                {
                    jsonObject.Add("Name", deserializedObject.Name);
                }
                jsonObject.Add("Type", deserializedObject.Type.ToString());
                jsonObject.Add("Difficulty", deserializedObject.Difficulty.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("PrevMissionIndex", deserializedObject.PrevMissionIndex.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.UserData != null)
                {
                    jsonObject.Add("UserData", Shared.JsonDeserializer_Shared_DataClass_ChallengeUserRefineData.EncodeJsonObject(deserializedObject.UserData, isShorten));
                }
                jsonObject.Add("MonsterIndex", deserializedObject.MonsterIndex.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("MonsterSkill", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.MonsterSkill));
                jsonObject.Add("Reward", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeRewardData>(deserializedObject.Reward, isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRewardData.EncodeJsonObject));
                jsonObject.Add("Rule", BaseJsonDeserializer.EncodeArray<Shared.DataClass.ChallengeRuleRefineData>(deserializedObject.Rule, isShorten, Shared.JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData.EncodeJsonObject));
            }
            return jsonObject;
        }
        #endregion
    }
}
