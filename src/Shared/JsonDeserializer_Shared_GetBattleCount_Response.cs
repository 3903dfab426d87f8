/*
 * Converts a battle-count response between its object form and MiniJSON dictionaries, using either
 * shortened keys or full names. A JSON string enters through the string overload of
 * ParseJsonObject, which rejects anything that is not a non-empty object and otherwise hands the
 * dictionary to the overload that fills a new response. EncodeJsonObject builds the dictionary
 * that EncodeJsonString serializes. The shared response fields (service path, timings, asset flag,
 * base error, message and updated missions) take one-letter keys, while ErrorCode, BattleCount,
 * FirstOwnerNickName, WorldBossExist and IsUserRegistered keep full names in every mode. Nested
 * mission entries go through the UserMissionInfo converter with the same isShorten flag.
 */
using Shared;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
public static class JsonDeserializer_Shared_GetBattleCount_Response {
    /// <summary>
    /// Returns an empty string, since no service name is declared here for the response.
    /// </summary>
    public static string GetServiceName() {
        return string.Empty;
    }
    /// <summary>
    /// Same layout as the request's map, but the letters mean different fields. Here L is
    /// RequestLatency and R is ResponseTimeMs, whereas in the request L is LoginId and R is
    /// RequestTimeMs, so a map must only be used with its own type. True maps full names to
    /// letters, false maps letters back, and each call returns a new dictionary.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
        var convertDictionary = new Dictionary<string, string>();
        if (isPropertyToShorten) {
            convertDictionary.Add("ServicePath", "P");
            convertDictionary.Add("RequestLatency", "L");
            convertDictionary.Add("ProcessDelayMs", "D");
            // ProcessTimeMs has the short key T here, although the request converter writes
            // ProcessTimeMs under its full name.
            convertDictionary.Add("ProcessTimeMs", "T");
            convertDictionary.Add("ResponseTimeMs", "R");
            convertDictionary.Add("NeedUpdateAsset", "U");
            convertDictionary.Add("BaseErrorCode", "B");
            convertDictionary.Add("MessageKey", "K");
            convertDictionary.Add("MessageArg", "A");
            convertDictionary.Add("UpdatedMissionInfos", "M");
        }
        else {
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
    public static bool ParseJsonObject(string jsonString, out GetBattleCount.Response deserializedObject, bool isShorten = true) {
        // A null result from Deserialize, or any JSON value other than an object, makes this cast
        // produce null.
        var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        // Empty or non-object input returns false but still assigns a default response, so callers
        // must check the return value rather than the out value.
        if (dataDictionary == null || dataDictionary.Count == 0) {
            deserializedObject = new GetBattleCount.Response();
            return false;
        }
        return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Fills a new response from d and returns true without checking that any expected key exists.
    /// With isShorten true, for example, it reads BattleCount under its full name, ProcessTimeMs
    /// under T and ResponseTimeMs under R.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out GetBattleCount.Response deserializedObject, bool isShorten = true) {
        deserializedObject = new GetBattleCount.Response();
        if (isShorten) {
            // Enum fields go through ParseEnum rather than ParseValue, matching EncodeJsonObject,
            // which writes them by name with ToString.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetBattleCount.ErrorCode>(d, "ErrorCode");
            deserializedObject.BattleCount = BaseJsonDeserializer.ParseValue<int>(d, "BattleCount");
            deserializedObject.FirstOwnerNickName = BaseJsonDeserializer.ParseValue<string>(d, "FirstOwnerNickName");
            deserializedObject.WorldBossExist = BaseJsonDeserializer.ParseValue<bool>(d, "WorldBossExist");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
            // isShorten is forwarded to ParseArray along with the UserMissionInfo parser, so the
            // entries in M are read with the same key mode as the response.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        else {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetBattleCount.ErrorCode>(d, "ErrorCode");
            deserializedObject.BattleCount = BaseJsonDeserializer.ParseValue<int>(d, "BattleCount");
            deserializedObject.FirstOwnerNickName = BaseJsonDeserializer.ParseValue<string>(d, "FirstOwnerNickName");
            deserializedObject.WorldBossExist = BaseJsonDeserializer.ParseValue<bool>(d, "WorldBossExist");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
            // In the full-name branch the mission array sits under UpdatedMissionInfos instead of
            // M, and the nested parser again receives the flag.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        return true;
    }
    /// <summary>
    /// Serializes EncodeJsonObject's dictionary with MiniJSON; a null response encodes as an empty
    /// object.
    /// </summary>
    public static string EncodeJsonString(GetBattleCount.Response deserializedObject, bool isShorten = true) {
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// Each key is added once per branch, so Dictionary.Add never meets a duplicate. Any new
    /// property must be added to both branches and to the matching ParseJsonObject branch to keep
    /// round trips intact. Enums are written as their names, and numbers and booleans as
    /// invariant-culture strings: BattleCount 7 becomes "7" and WorldBossExist false becomes
    /// "False".
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(GetBattleCount.Response deserializedObject, bool isShorten = true) {
        var e = new Dictionary<string, object>();
        if (deserializedObject == null) {
            return e;
        }
        if (isShorten) {
            e.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            e.Add("BattleCount", deserializedObject.BattleCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Null strings are omitted rather than written as JSON null; the same applies to
            // ServicePath, MessageKey and MessageArg below.
            if (deserializedObject.FirstOwnerNickName != null) {
                e.Add("FirstOwnerNickName", deserializedObject.FirstOwnerNickName);
            }
            e.Add("WorldBossExist", deserializedObject.WorldBossExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (deserializedObject.ServicePath != null) {
                e.Add("P", deserializedObject.ServicePath);
            }
            e.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("B", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) {
                e.Add("K", deserializedObject.MessageKey);
            }
            if (deserializedObject.MessageArg != null) {
                e.Add("A", deserializedObject.MessageArg);
            }
            // The mission list is always added under M regardless of its contents; how a null or
            // empty list is written is left to EncodeArray.
            e.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        else {
            e.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            e.Add("BattleCount", deserializedObject.BattleCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (deserializedObject.FirstOwnerNickName != null) {
                e.Add("FirstOwnerNickName", deserializedObject.FirstOwnerNickName);
            }
            e.Add("WorldBossExist", deserializedObject.WorldBossExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (deserializedObject.ServicePath != null) {
                e.Add("ServicePath", deserializedObject.ServicePath);
            }
            e.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) {
                e.Add("MessageKey", deserializedObject.MessageKey);
            }
            if (deserializedObject.MessageArg != null) {
                e.Add("MessageArg", deserializedObject.MessageArg);
            }
            e.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        return e;
    }
}
}
