/*
 * Converts a battle-registration Response between its typed form and the loosely typed
 * dictionaries that MiniJSON reads and writes, using either shortened keys or full-name keys. Text
 * goes through MiniJSON.Json.Deserialize into an IDictionary, and the dictionary overload then
 * copies each field out by key through BaseJsonDeserializer helpers. Encoding runs the other way:
 * it builds a Dictionary<string, object> and hands it to MiniJSON.Json.Serialize. Nested objects
 * and the mission list go to the matching per-type converters, which receive the same isShorten
 * flag, so the whole tree uses one key form. Only the ten base fields listed in
 * GetConvertDictionary get single-letter keys; ErrorCode, BattleDataTransfer, ItemData,
 * BattleHostInfo and IsUserRegistered keep their full names in both forms.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared.BattleRegisterBattle;
using Shared.BaseSocketItem;
namespace Shared
{
    /// <summary>
    /// The class holds no state: every member is static and builds a new dictionary or object on
    /// each call.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleRegisterBattle_Response
    {
        /// <summary>
        /// Returns the empty string for this response type, whereas the request converter returns
        /// Request.ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds the mapping between full property names and the one-letter keys used when
        /// isShorten is true. With true it maps full names to short keys, for example ServicePath
        /// to P. With false it maps the same pairs the other way, for example P to ServicePath.
        /// Fields not listed here, such as ErrorCode and IsUserRegistered, have no short form.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on every call, so a caller can change the result without
            // affecting later calls.
            Dictionary<string, string>        dict = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                dict.Add("ServicePath", "P");
                dict.Add("RequestLatency", "L");
                dict.Add("ProcessDelayMs", "D");
                dict.Add("ProcessTimeMs", "T");
                dict.Add("ResponseTimeMs", "R");
                dict.Add("NeedUpdateAsset", "U");
                dict.Add("BaseErrorCode", "B");
                dict.Add("MessageKey", "K");
                dict.Add("MessageArg", "A");
                dict.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // Each pair here must mirror one in the branch above. Add throws ArgumentException
                // on a repeated key, so each letter can appear only once in this branch.
                dict.Add("P", "ServicePath");
                dict.Add("L", "RequestLatency");
                dict.Add("D", "ProcessDelayMs");
                dict.Add("T", "ProcessTimeMs");
                dict.Add("R", "ResponseTimeMs");
                dict.Add("U", "NeedUpdateAsset");
                dict.Add("B", "BaseErrorCode");
                dict.Add("K", "MessageKey");
                dict.Add("A", "MessageArg");
                dict.Add("M", "UpdatedMissionInfos");
            }

            return dict;
        }

        /// <summary>
        /// Returns false with an empty Response when the JSON holds an empty object or the text is
        /// not a JSON object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Response deserializedObject, bool isShorten = true)
        {
            // MiniJSON returns an object, and the as cast gives null for any result that is not a
            // dictionary, such as a JSON array or a bare value.
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An object with zero keys is rejected here, even though the dictionary overload
            // itself never rejects its input.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response field by field from d and returns true. It does not check that any
        /// expected key is present, so what a missing key leaves in a field depends on the
        /// BaseJsonDeserializer helpers.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Response();
            // Both branches read the same fields in the same order. They differ only in the keys
            // used for the ten base fields listed in GetConvertDictionary.
            if (isShorten == true)
            {
                // ErrorCode, the three nested objects and IsUserRegistered use their full names
                // even in shortened form, so these keys must match the full-name branch and the
                // encoder.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode"); 
                // The nested converter receives isShorten too, so the nested object must have been
                // written in the same key form as this one.
                deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject); 
                deserializedObject.ItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "ItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject); 
                deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject); 
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P"); 
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L"); 
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D"); 
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T"); 
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); 
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U"); 
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B"); 
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K"); 
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A"); 
                // Each array element is parsed by the UserMissionInfo converter's dictionary
                // overload, which is passed in as a delegate.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); 
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode"); 
                deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject); 
                deserializedObject.ItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "ItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject); 
                deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject); 
                // In this branch the keys equal the property names, matching the values that
                // GetConvertDictionary(false) produces.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath"); 
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency"); 
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs"); 
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); 
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs"); 
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset"); 
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode"); 
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey"); 
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg"); 
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); 
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }
            // This overload returns true on every path, so the only false result comes from the
            // string overload.
            return true;
        }

        /// <summary>
        /// Serializes the output of EncodeJsonObject, so a null Response produces the text of an
        /// empty JSON object.
        /// </summary>
        public static string EncodeJsonString(Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Response deserializedObject, bool isShorten = true)
        {
            // Add throws on a repeated key, so each key may appear only once per branch.
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null Response yields an empty dictionary instead of an exception.
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten == true)
            {
                // Enums are written as their ToString() text, which for a defined member is its
                // name rather than its numeric value.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); 
                // A null nested object is left out entirely rather than written as null, so the
                // reader sees the key as absent.
                if (deserializedObject.BattleDataTransfer != null)
                {
                    d.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
                }
                if (deserializedObject.ItemData != null)
                {
                    d.Add("ItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.ItemData, isShorten));
                }
                if (deserializedObject.BattleHostInfo != null)
                {
                    d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                }
                // Strings are also left out when they are null.
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath); 
                }
                // Numbers are written as invariant-culture strings, not JSON numbers. For example,
                // a latency of 1234 becomes "1234" with no group separators, whatever the current
                // culture, so the reader receives string values for these keys.
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); 
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); 
                // bool.ToString with a format provider gives "True" or "False", which is again a
                // string rather than a JSON boolean.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); 
                d.Add("B", deserializedObject.BaseErrorCode.ToString()); 
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey); 
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg); 
                }
                // Unlike the other reference fields, the mission list is added without a null
                // check. Its value is whatever EncodeArray returns, with each element encoded by
                // the UserMissionInfo converter.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full name in this shortened branch as well.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            else
            {
                // Mirrors the shortened branch but uses full property names as keys. The two
                // branches must stay in step with each other and with the two ParseJsonObject
                // branches.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); 
                if (deserializedObject.BattleDataTransfer != null)
                {
                    d.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
                }
                if (deserializedObject.ItemData != null)
                {
                    d.Add("ItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.ItemData, isShorten));
                }
                if (deserializedObject.BattleHostInfo != null)
                {
                    d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                }
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath); 
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); 
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); 
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString()); 
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey); 
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg); 
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            return d;
        }
    }
}
