/*
 * Converts BattleDataWorldBoss objects to and from MiniJSON dictionaries and JSON text. The string
 * parser deserializes the text, rejects anything that is not a non-empty object, and passes the
 * dictionary to the dictionary parser. That parser fills a new object field by field through
 * BaseJsonDeserializer and hands the nested BattleData and the AppearData list to their own
 * converter classes. Encoding runs the other way: EncodeJsonObject builds a dictionary of strings
 * and nested dictionaries, and EncodeJsonString serializes it. The isShorten flag is passed on to
 * the nested converters, but both branches here use the same key names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_BattleDataWorldBoss
    {
        /// <summary>
        /// Always returns an empty string for this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a new empty map whatever isPropertyToShorten is, so this type has no key renames
        /// to offer and each call gets its own dictionary.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.BattleDataWorldBoss deserializedObject, bool isShorten = true)
        {
            // The as-cast gives null when the top-level JSON is an array or a scalar, not only
            // when the text cannot be turned into an object.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object such as "{}" is handled like unusable input, so a caller can't tell
            // the two apart from the result alone.
            if (d == null || d.Count == 0)
            {
                // The out parameter must be assigned on every path, so callers get a default
                // instance rather than null even when false is returned.
                deserializedObject = new Shared.DataClass.BattleDataWorldBoss();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true on every path once it is reached, so success means only that a dictionary
        /// was supplied; keys missing from d are left to BaseJsonDeserializer to handle.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.BattleDataWorldBoss deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.BattleDataWorldBoss();
            // Both branches read the same five keys, and the flag's only effect here is being
            // forwarded to the BattleData and AppearData converters.
            if (isShorten)
            {
                { deserializedObject.LeftAttackCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftAttackCount"); }
                { deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject); }
                { deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.WorldBossType>(d, "Type"); }
                { deserializedObject.Round = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Round"); }
                { deserializedObject.AppearData = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventWorldBossAppearData>(d, "AppearData", isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.ParseJsonObject); }
            }
            else
            {
                { deserializedObject.LeftAttackCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftAttackCount"); }
                { deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject); }
                { deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.WorldBossType>(d, "Type"); }
                { deserializedObject.Round = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Round"); }
                { deserializedObject.AppearData = BaseJsonDeserializer.ParseArray<Shared.DataClass.EventWorldBossAppearData>(d, "AppearData", isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.ParseJsonObject); }
            }
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.BattleDataWorldBoss deserializedObject, bool isShorten = true)
        {
            // Serialize receives the dictionary built below, so a null object comes out as the
            // text "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.BattleDataWorldBoss deserializedObject, bool isShorten = true)
        {
            var ret = new Dictionary<string, object>();
            // Returning an empty dictionary for null means EncodeJsonString never gets a null to
            // serialize; parsing its "{}" output back through the string overload returns false.
            if (null == deserializedObject)
            {
                return ret;
            }

            // Numbers are written as invariant-culture strings, so Round 3 becomes "3" and not a
            // JSON number, and Type is written as its enum ToString text. BattleData is added only
            // when it is non-null, while AppearData is always added with whatever EncodeArray
            // returns.
            if (isShorten)
            {
                { ret.Add("LeftAttackCount", deserializedObject.LeftAttackCount.ToString(CultureInfo.InvariantCulture)); }
                { if (null != deserializedObject.BattleData) { ret.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten)); } }
                { ret.Add("Type", deserializedObject.Type.ToString()); }
                { ret.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("AppearData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventWorldBossAppearData>(deserializedObject.AppearData, isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.EncodeJsonObject)); }
            }
            else
            {
                { ret.Add("LeftAttackCount", deserializedObject.LeftAttackCount.ToString(CultureInfo.InvariantCulture)); }
                { if (null != deserializedObject.BattleData) { ret.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten)); } }
                { ret.Add("Type", deserializedObject.Type.ToString()); }
                { ret.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("AppearData", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EventWorldBossAppearData>(deserializedObject.AppearData, isShorten, JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.EncodeJsonObject)); }
            }
            return ret;
        }
    }
}
