/*
 * Converts the end-of-battle message for the endless area to and from MiniJSON dictionaries and
 * JSON text. Parsing reads a result type enum, two nested reward objects and two login ids. The
 * nested objects are handled by the BattleReward and UserRewardInfo converters, which receive the
 * same isShorten flag. Encoding mirrors parsing. The result type is always written, while
 * reference fields are written only when they are not null.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketBattleEndEndlessArea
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

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleEndEndlessArea deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Malformed or non-object JSON, and an empty object, all return false with a default
            // instance, so callers always get a usable out value.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketBattleEndEndlessArea();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketBattleEndEndlessArea deserializedObject, bool isShorten = true)
        {
            // The instance is created before any key is read, so the out parameter is assigned
            // even if a later ParseValue call throws. Both branches read identical keys, so
            // isShorten matters only as the value passed on to the nested reward parsers.
            deserializedObject = new Shared.DataClass.WebSocketBattleEndEndlessArea();
            if (isShorten)
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type");
                // The nested converter's ParseJsonObject is passed as a delegate, so ParseClass
                // can decode the sub-dictionary under "BattleReward" without knowing its fields.
                deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
                deserializedObject.LevelReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "LevelReward", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type");
                deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
                deserializedObject.LevelReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "LevelReward", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }

            // Returns true as soon as a dictionary is supplied. This method does not check whether
            // any key was present.
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketBattleEndEndlessArea deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleEndEndlessArea deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Type has no null check and is always written as a string. Enum.ToString yields
                // the member name, or the decimal digits for a value that matches no member.
                d.Add("Type", deserializedObject.Type.ToString());
                // Each reward object is encoded by its own converter with the same flag and is
                // nested as a map. A null reward drops the key.
                if (deserializedObject.BattleReward != null)
                    d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
                if (deserializedObject.LevelReward != null)
                    d.Add("LevelReward", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.LevelReward, isShorten));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // The else branch writes exactly the same keys and values as the branch above.
                d.Add("Type", deserializedObject.Type.ToString());
                if (deserializedObject.BattleReward != null)
                    d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
                if (deserializedObject.LevelReward != null)
                    d.Add("LevelReward", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.LevelReward, isShorten));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return d;
        }
    }
}
