/*
 * Converts a world boss info response between its object form and MiniJSON dictionaries or
 * strings, with the isShorten flag choosing short or full keys for both reading and writing. The
 * string parser turns text into a dictionary and passes it to the dictionary parser, and
 * EncodeJsonString serializes what EncodeJsonObject builds. Nested objects and arrays go to the
 * matching per-type converters through BaseJsonDeserializer. isShorten is passed down so children
 * use the same layout as the parent. Only the ten common response members, from ServicePath
 * through UpdatedMissionInfos, are shortened; the world boss members keep their names in both
 * layouts, as GetConvertDictionary reflects.
 */
using MiniJSON;
using Shared;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_BattleWorldBossInfo_Response
    {
        /// <summary>
        /// Returns an empty string, unlike the request converter, which returns the request type's
        /// service name.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        /// <summary>
        /// Maps the ten shortened members: true gives full name to letter (ServicePath to P), false
        /// gives the reverse. The letters are unique only within this class. Here R stands for
        /// ResponseTimeMs, while the request converter uses R for RequestTimeMs, so one type's map
        /// cannot serve the other. Adding a member with a letter already taken makes Dictionary.Add
        /// throw.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                dic.Add("ServicePath", "P");
                dic.Add("RequestLatency", "L");
                dic.Add("ProcessDelayMs", "D");
                dic.Add("ProcessTimeMs", "T");
                dic.Add("ResponseTimeMs", "R");
                dic.Add("NeedUpdateAsset", "U");
                dic.Add("BaseErrorCode", "B");
                dic.Add("MessageKey", "K");
                dic.Add("MessageArg", "A");
                dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dic.Add("P", "ServicePath");
                dic.Add("L", "RequestLatency");
                dic.Add("D", "ProcessDelayMs");
                dic.Add("T", "ProcessTimeMs");
                dic.Add("R", "ResponseTimeMs");
                dic.Add("U", "NeedUpdateAsset");
                dic.Add("B", "BaseErrorCode");
                dic.Add("K", "MessageKey");
                dic.Add("A", "MessageArg");
                dic.Add("M", "UpdatedMissionInfos");
            }
            return dic;
        }
        /// <summary>
        /// Returns false with a default response when the text is not a non-empty JSON object. A
        /// top-level array fails the IDictionary cast, and {} has Count 0. Otherwise the dictionary
        /// overload decides the result.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out BattleWorldBossInfo.Response deserializedObject, bool isShorten = true)
        {
            IDictionary json = Json.Deserialize(jsonString) as IDictionary;
            if (json == null || json.Count == 0)
            {
                deserializedObject = new BattleWorldBossInfo.Response();
                return false;
            }
            return ParseJsonObject(json, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true whenever it completes. Members are read one at a time, so
        /// BaseJsonDeserializer decides what a missing key or a value of the wrong type ends up as.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out BattleWorldBossInfo.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new BattleWorldBossInfo.Response();
            // Both branches read the same members in the same order and differ only in the keys
            // for the ten common members: P, L, D, T, R, U, B, K, A, M versus their full names.
            if (isShorten)
            {
                // EncodeJsonObject writes enums as text through ToString, so data produced by this
                // class reaches ParseEnum as a name rather than a number.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleWorldBossInfo.ErrorCode>(d, "ErrorCode");
                // Nested objects go through ParseClass with the child converter's ParseJsonObject
                // as a delegate. isShorten is passed on so the child reads its own keys in the
                // matching layout.
                deserializedObject.WorldBossData = BaseJsonDeserializer.ParseClass<DataClass.BattleDataWorldBoss>(d, "WorldBossData", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.ParseJsonObject);
                deserializedObject.Point = BaseJsonDeserializer.ParseValue<long>(d, "Point");
                deserializedObject.DailyRank = BaseJsonDeserializer.ParseClass<DataClass.RankNumberInfo>(d, "DailyRank", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
                deserializedObject.SeasonRank = BaseJsonDeserializer.ParseClass<DataClass.RankNumberInfo>(d, "SeasonRank", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
                deserializedObject.EventData = BaseJsonDeserializer.ParseClass<DataClass.WorldBossEventData>(d, "EventData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossEventData.ParseJsonObject);
                // BuffItems is a plain int array, so no element converter is given. Object arrays
                // such as PointReward pass one to be used per element.
                deserializedObject.BuffItems = BaseJsonDeserializer.ParseArray<int>(d, "BuffItems");
                deserializedObject.CashAttackCount = BaseJsonDeserializer.ParseValue<int>(d, "CashAttackCount");
                deserializedObject.CashItemCost = BaseJsonDeserializer.ParseValue<int>(d, "CashItemCost");
                // DailyReward and SeasonReward below share the rank reward converter, and
                // PointReward uses the point reward one.
                deserializedObject.PointReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardPointData>(d, "PointReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardPointData.ParseJsonObject);
                deserializedObject.DailyReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardRankData>(d, "DailyReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.ParseJsonObject);
                deserializedObject.SeasonReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardRankData>(d, "SeasonReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.ParseJsonObject);
                deserializedObject.RankData = BaseJsonDeserializer.ParseClass<DataClass.WorldBossSeasonRankData>(d, "RankData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.ParseJsonObject);
                // From here on, the ten common members are read under single letters.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // BaseErrorCode comes from the BaseSocketItem enum, which is separate from the
                // world boss ErrorCode read first.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // UpdatedMissionInfos sits under M in the short layout, and each element goes
                // through the mission info converter.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered keeps its full name in both layouts.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleWorldBossInfo.ErrorCode>(d, "ErrorCode");
                deserializedObject.WorldBossData = BaseJsonDeserializer.ParseClass<DataClass.BattleDataWorldBoss>(d, "WorldBossData", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.ParseJsonObject);
                deserializedObject.Point = BaseJsonDeserializer.ParseValue<long>(d, "Point");
                deserializedObject.DailyRank = BaseJsonDeserializer.ParseClass<DataClass.RankNumberInfo>(d, "DailyRank", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
                deserializedObject.SeasonRank = BaseJsonDeserializer.ParseClass<DataClass.RankNumberInfo>(d, "SeasonRank", isShorten, JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject);
                deserializedObject.EventData = BaseJsonDeserializer.ParseClass<DataClass.WorldBossEventData>(d, "EventData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossEventData.ParseJsonObject);
                deserializedObject.BuffItems = BaseJsonDeserializer.ParseArray<int>(d, "BuffItems");
                deserializedObject.CashAttackCount = BaseJsonDeserializer.ParseValue<int>(d, "CashAttackCount");
                deserializedObject.CashItemCost = BaseJsonDeserializer.ParseValue<int>(d, "CashItemCost");
                deserializedObject.PointReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardPointData>(d, "PointReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardPointData.ParseJsonObject);
                deserializedObject.DailyReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardRankData>(d, "DailyReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.ParseJsonObject);
                deserializedObject.SeasonReward = BaseJsonDeserializer.ParseArray<DataClass.WorldBossRewardRankData>(d, "SeasonReward", isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.ParseJsonObject);
                deserializedObject.RankData = BaseJsonDeserializer.ParseClass<DataClass.WorldBossSeasonRankData>(d, "RankData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.ParseJsonObject);
                // In the full-key branch, the common members are read under their own names.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }
        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject, so a null response yields {} and the
        /// value formats chosen there carry through into the text.
        /// </summary>
        public static string EncodeJsonString(BattleWorldBossInfo.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Scalars become invariant-culture strings, enums become their names, nested objects
        /// become child dictionaries from the matching converters, and arrays go through
        /// EncodeArray. For example, Point 12345 becomes "12345" and NeedUpdateAsset false becomes
        /// "False".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(BattleWorldBossInfo.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Checked before any Add, so a null response never reaches member access and gives an
            // empty dictionary.
            if (null == deserializedObject)
            {
                return dic;
            }
            if (isShorten)
            {
                // Plain enum ToString gives the member name, or the number as text for a value
                // with no named member.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Null nested objects and null strings are omitted, so their key is absent from
                // the output rather than null.
                if (null != deserializedObject.WorldBossData)
                {
                    dic.Add("WorldBossData", JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.EncodeJsonObject(deserializedObject.WorldBossData, isShorten));
                }
                dic.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
                if (null != deserializedObject.DailyRank)
                {
                    dic.Add("DailyRank", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.DailyRank, isShorten));
                }
                if (null != deserializedObject.SeasonRank)
                {
                    dic.Add("SeasonRank", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.SeasonRank, isShorten));
                }
                if (null != deserializedObject.EventData)
                {
                    dic.Add("EventData", JsonDeserializer_Shared_DataClass_WorldBossEventData.EncodeJsonObject(deserializedObject.EventData, isShorten));
                }
                // Each array is added without a null check, unlike the nested objects above, so
                // EncodeArray gets whatever the member holds. It receives an element encoder for
                // object arrays and none for ints.
                dic.Add("BuffItems", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BuffItems));
                dic.Add("CashAttackCount", deserializedObject.CashAttackCount.ToString(CultureInfo.InvariantCulture));
                dic.Add("CashItemCost", deserializedObject.CashItemCost.ToString(CultureInfo.InvariantCulture));
                dic.Add("PointReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardPointData>(deserializedObject.PointReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardPointData.EncodeJsonObject));
                dic.Add("DailyReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardRankData>(deserializedObject.DailyReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.EncodeJsonObject));
                dic.Add("SeasonReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardRankData>(deserializedObject.SeasonReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.EncodeJsonObject));
                if (null != deserializedObject.RankData)
                {
                    dic.Add("RankData", JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.EncodeJsonObject(deserializedObject.RankData, isShorten));
                }
                // ServicePath, MessageKey and MessageArg are written only when non-null, under P,
                // K and A.
                if (null != deserializedObject.ServicePath)
                {
                    dic.Add("P", deserializedObject.ServicePath);
                }
                // The timing values are longs written as text; for example, RequestLatency 42
                // becomes "42" under L.
                dic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset is a bool written as "True" or "False" under U.
                dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // BaseErrorCode is written by name like ErrorCode, but under B in this layout.
                dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (null != deserializedObject.MessageKey)
                {
                    dic.Add("K", deserializedObject.MessageKey);
                }
                if (null != deserializedObject.MessageArg)
                {
                    dic.Add("A", deserializedObject.MessageArg);
                }
                // The mission infos array goes under M, with isShorten passed on so each element
                // is encoded in short-key form.
                dic.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same members in the same order as the short one;
                // only the ten common keys change.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (null != deserializedObject.WorldBossData)
                {
                    dic.Add("WorldBossData", JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.EncodeJsonObject(deserializedObject.WorldBossData, isShorten));
                }
                dic.Add("Point", deserializedObject.Point.ToString(CultureInfo.InvariantCulture));
                if (null != deserializedObject.DailyRank)
                {
                    dic.Add("DailyRank", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.DailyRank, isShorten));
                }
                if (null != deserializedObject.SeasonRank)
                {
                    dic.Add("SeasonRank", JsonDeserializer_Shared_DataClass_RankNumberInfo.EncodeJsonObject(deserializedObject.SeasonRank, isShorten));
                }
                if (null != deserializedObject.EventData)
                {
                    dic.Add("EventData", JsonDeserializer_Shared_DataClass_WorldBossEventData.EncodeJsonObject(deserializedObject.EventData, isShorten));
                }
                dic.Add("BuffItems", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BuffItems));
                dic.Add("CashAttackCount", deserializedObject.CashAttackCount.ToString(CultureInfo.InvariantCulture));
                dic.Add("CashItemCost", deserializedObject.CashItemCost.ToString(CultureInfo.InvariantCulture));
                dic.Add("PointReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardPointData>(deserializedObject.PointReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardPointData.EncodeJsonObject));
                dic.Add("DailyReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardRankData>(deserializedObject.DailyReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.EncodeJsonObject));
                dic.Add("SeasonReward", BaseJsonDeserializer.EncodeArray<DataClass.WorldBossRewardRankData>(deserializedObject.SeasonReward, isShorten, JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.EncodeJsonObject));
                if (null != deserializedObject.RankData)
                {
                    dic.Add("RankData", JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.EncodeJsonObject(deserializedObject.RankData, isShorten));
                }
                if (null != deserializedObject.ServicePath)
                {
                    dic.Add("ServicePath", deserializedObject.ServicePath);
                }
                dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (null != deserializedObject.MessageKey)
                {
                    dic.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (null != deserializedObject.MessageArg)
                {
                    dic.Add("MessageArg", deserializedObject.MessageArg);
                }
                // Written under its full name here, with each element encoded in full-key form
                // because isShorten is false.
                dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
