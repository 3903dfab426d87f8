#region Auto Generated Code
// Generator environment is following.
//  namespace    : Shared.Storage
//  class        : Response
//  isDeserialize: true
//  engine       : System.ServiceModel.JsonSerializer
//  generateUtil : 1.6.0.0

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Static converter between Shared.Storage.Response objects and MiniJSON data. It reads and
    /// writes the card-storage fields under full names, and the shared response fields under
    /// letters or full names depending on isShorten. Nested card-storage and mission lists go
    /// through their own element converters.
    /// </summary>
    public static class JsonDeserializer_Shared_Storage_Response
    {
        /// <summary>
        /// Returns string.Empty, as the other response converter does.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        /// <summary>
        /// Creates a new table per call. The storage-specific fields (ErrorCode,
        /// UserCardStorageInfos, CardStorageAddedCount, CardStorageExtendUsingMoneyComplete) and
        /// IsUserRegistered are not listed, since they never get one-letter keys.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                // Same ten shared entries and letters as the EndlessRecoverHp response table; the
                // parse and encode literals below must stay in step with them.
                convertDictionary.Add("ServicePath", "P");
                convertDictionary.Add("RequestLatency", "L");
                convertDictionary.Add("ProcessDelayMs", "D");
                convertDictionary.Add("ProcessTimeMs", "T");
                convertDictionary.Add("ResponseTimeMs", "R");
                convertDictionary.Add("NeedUpdateAsset", "U");
                convertDictionary.Add("BaseErrorCode", "B");
                convertDictionary.Add("MessageKey", "K");
                convertDictionary.Add("MessageArg", "A");
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                convertDictionary.Add("P", "ServicePath");
                convertDictionary.Add("L", "RequestLatency");
                convertDictionary.Add("D", "ProcessDelayMs");
                convertDictionary.Add("T", "ProcessTimeMs");
                convertDictionary.Add("R", "ResponseTimeMs");
                convertDictionary.Add("U", "NeedUpdateAsset");
                convertDictionary.Add("B", "BaseErrorCode");
                convertDictionary.Add("K", "MessageKey");
                convertDictionary.Add("A", "MessageArg");
                convertDictionary.Add("M", "UpdatedMissionInfos");
            }
            return convertDictionary;
        }
        /// <summary>
        /// A null cast result, for example from a JSON array or unparsable text, or an empty
        /// object, returns false with a default Response. Anything else goes to the dictionary
        /// overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out global::Shared.Storage.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new global::Shared.Storage.Response();
                return false;
            }
            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads all fields into a new Response and always returns true. Key presence is not
        /// checked here.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out global::Shared.Storage.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new global::Shared.Storage.Response();
            if (isShorten)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.Storage.ErrorCode>(d, "ErrorCode");
                // The list is read under its full name in both styles, but isShorten is still
                // passed to the UserCardStorageInfo parser, so its elements' own keys follow the
                // caller's choice.
                deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject);
                // CardStorageAddedCount is Int32, unlike the Int64 timing fields, so a stored
                // number outside the int range depends on how ParseValue converts it.
                deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardStorageAddedCount");
                deserializedObject.CardStorageExtendUsingMoneyComplete = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "CardStorageExtendUsingMoneyComplete");
                // From here on, the shared response fields use one-letter keys in this branch.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // Mission entries are parsed with the same isShorten flag as the outer object.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                // Long-key branch: identical fields and order, each keyed by its property name.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.Storage.ErrorCode>(d, "ErrorCode");
                deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject);
                deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardStorageAddedCount");
                deserializedObject.CardStorageExtendUsingMoneyComplete = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "CardStorageExtendUsingMoneyComplete");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }
        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject; null input yields an empty JSON object.
        /// </summary>
        public static string EncodeJsonString(global::Shared.Storage.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Null strings are skipped, and every other field is always written. Each key may appear
        /// only once per branch, because Dictionary.Add throws on duplicates.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(global::Shared.Storage.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> jsonObject = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null)
            {
                // Returning early keeps the null check ahead of every property access below.
                return jsonObject; // 空のObjectを返す
            };
            if (isShorten)
            {
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // The card-storage list is encoded through EncodeArray with its element encoder,
                // even when null, and with the same key style.
                jsonObject.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject));
                // CardStorageAddedCount 3 becomes "3". The bool on the next line becomes "True" or
                // "False"; both are stored as strings.
                jsonObject.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("CardStorageExtendUsingMoneyComplete", deserializedObject.CardStorageExtendUsingMoneyComplete.ToString(CultureInfo.InvariantCulture));
                // A missing ServicePath drops the "P" key entirely instead of writing null.
                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("P", deserializedObject.ServicePath);
                }
                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // The enum is written by name, or as its numeric text when it has no named member.
                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("A", deserializedObject.MessageArg);
                }
                // Nested mission infos use their own encoder with the forwarded flag.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long-key branch mirrors the short one, with property names as keys.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                jsonObject.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject));
                jsonObject.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("CardStorageExtendUsingMoneyComplete", deserializedObject.CardStorageExtendUsingMoneyComplete.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("ServicePath", deserializedObject.ServicePath);
                }
                jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("MessageArg", deserializedObject.MessageArg);
                }
                // The mission list is always added under "UpdatedMissionInfos" in this branch;
                // null handling is EncodeArray's.
                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            // The caller receives a dictionary whose values are strings or encoded arrays, which
            // MiniJSON serializes as is.
            return jsonObject;
        }
    }
}
#endregion
