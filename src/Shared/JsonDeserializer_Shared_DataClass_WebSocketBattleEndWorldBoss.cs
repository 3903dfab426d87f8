/*
 * Converts the end-of-battle message for the world boss to and from MiniJSON dictionaries and JSON
 * text. Besides the result type, reward and login ids that other battle-end messages carry, it
 * holds a trigger flag, two Int64 point values, an Int32 array and a nested season rank object.
 * Nested objects go through their own converters and take the same isShorten flag. On encoding,
 * value-type fields are always written as invariant-culture strings, and reference fields only
 * when they are not null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketBattleEndWorldBoss
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleEndWorldBoss deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Both a failed cast (invalid or non-object JSON) and an empty object return false
            // with a fresh default instance.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketBattleEndWorldBoss();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketBattleEndWorldBoss deserializedObject, bool isShorten = true)
        {
            // A new instance is assigned first, so the out value exists on every path. Both
            // branches read the same keys.
            deserializedObject = new Shared.DataClass.WebSocketBattleEndWorldBoss();
            if (isShorten)
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type");
                deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
                // TriggerExist and the two point fields are read as plain values with no nested
                // converter.
                deserializedObject.TriggerExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "TriggerExist");
                deserializedObject.GainContPoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GainContPoint");
                deserializedObject.ResultContPoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultContPoint");
                // BuffNumber is read with ParseArray and no element delegate, so its entries are
                // taken as Int32 values directly. Compare the card arrays in the deck converter,
                // which pass a per-element parser.
                deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<System.Int32>(d, "BuffNumber");
                // RankData is decoded by the season-rank converter, which receives isShorten.
                deserializedObject.RankData = BaseJsonDeserializer.ParseClass<Shared.DataClass.WorldBossSeasonRankData>(d, "RankData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type");
                deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
                deserializedObject.TriggerExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "TriggerExist");
                deserializedObject.GainContPoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GainContPoint");
                deserializedObject.ResultContPoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultContPoint");
                deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<System.Int32>(d, "BuffNumber");
                deserializedObject.RankData = BaseJsonDeserializer.ParseClass<Shared.DataClass.WorldBossSeasonRankData>(d, "RankData", isShorten, JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }

            // Only the string overload can return false. This one reports success whenever it is
            // called.
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketBattleEndWorldBoss deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleEndWorldBoss deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null message yields an empty map, serialized as "{}".
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Type is written by its enum name, for example a member named Win becomes the
                // string "Win".
                d.Add("Type", deserializedObject.Type.ToString());
                if (deserializedObject.BattleReward != null)
                    d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
                // bool.ToString with the invariant culture gives "True" or "False", so the JSON
                // carries text here rather than a JSON boolean.
                d.Add("TriggerExist", deserializedObject.TriggerExist.ToString(CultureInfo.InvariantCulture));
                // Int64 values are formatted without group separators under the invariant culture,
                // for example 1500000 becomes "1500000" on any machine locale.
                d.Add("GainContPoint", deserializedObject.GainContPoint.ToString(CultureInfo.InvariantCulture));
                d.Add("ResultContPoint", deserializedObject.ResultContPoint.ToString(CultureInfo.InvariantCulture));
                // BuffNumber is added without a null check, unlike RankData. What ends up in the
                // map for a null array depends on EncodeArray.
                d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.BuffNumber));
                if (deserializedObject.RankData != null)
                    d.Add("RankData", JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.EncodeJsonObject(deserializedObject.RankData, isShorten));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // The else branch repeats the same keys in the same order, so both flag values
                // produce the same top-level layout.
                d.Add("Type", deserializedObject.Type.ToString());
                if (deserializedObject.BattleReward != null)
                    d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
                d.Add("TriggerExist", deserializedObject.TriggerExist.ToString(CultureInfo.InvariantCulture));
                d.Add("GainContPoint", deserializedObject.GainContPoint.ToString(CultureInfo.InvariantCulture));
                d.Add("ResultContPoint", deserializedObject.ResultContPoint.ToString(CultureInfo.InvariantCulture));
                d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.BuffNumber));
                if (deserializedObject.RankData != null)
                    d.Add("RankData", JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.EncodeJsonObject(deserializedObject.RankData, isShorten));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return d;
        }
    }
}
