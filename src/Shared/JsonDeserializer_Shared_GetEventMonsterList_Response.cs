/*
 * Converts an event monster list response between its object form and MiniJSON dictionaries, using
 * either shortened keys or full names. ParseJsonObject on a string decodes it, rejects anything
 * but a non-empty JSON object, and passes the dictionary to the overload that fills a new
 * response. EncodeJsonObject builds a dictionary that EncodeJsonString serializes. Three nested
 * lists are handed to their own converters, each given the same isShorten flag: monster entries to
 * EventMonsterData, summon items to UserItemData and updated missions to UserMissionInfo. Only the
 * shared response fields take one-letter keys; ErrorCode, MonsterData, ElitePoint,
 * SummonItemDataInfos and IsUserRegistered keep full names.
 */
using Shared;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
public static class JsonDeserializer_Shared_GetEventMonsterList_Response {
    /// <summary>
    /// Returns an empty string, since the response carries no service name here.
    /// </summary>
    public static string GetServiceName() {
        return string.Empty;
    }
    /// <summary>
    /// The key map covers only the shared response fields and has the same entries as the
    /// battle-count response's map; the monster, elite point and summon item fields have no short
    /// form and are absent. True yields full name to letter, false yields letter to full name, and
    /// each call builds a new dictionary.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
        var convertDictionary = new Dictionary<string, string>();
        if (isPropertyToShorten) {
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
    public static bool ParseJsonObject(string jsonString, out GetEventMonsterList.Response deserializedObject, bool isShorten = true) {
        // The cast to IDictionary turns a top-level JSON array or scalar into null, so that input
        // is rejected just like a null result.
        var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        // On rejection the caller gets a default response and false, and the dictionary overload
        // is never reached.
        if (dataDictionary == null || dataDictionary.Count == 0) {
            deserializedObject = new GetEventMonsterList.Response();
            return false;
        }
        return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true, and leaves missing keys to BaseJsonDeserializer. The branch chosen by
    /// isShorten fixes which key each shared field is read from, for example ServicePath from P
    /// versus from ServicePath.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out GetEventMonsterList.Response deserializedObject, bool isShorten = true) {
        deserializedObject = new GetEventMonsterList.Response();
        if (isShorten) {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetEventMonsterList.ErrorCode>(d, "ErrorCode");
            // MonsterData and SummonItemDataInfos are looked up under full names in both branches,
            // but isShorten is still passed on so the fields inside each element follow the chosen
            // key mode.
            deserializedObject.MonsterData = BaseJsonDeserializer.ParseArray<EventMonsterData>(d, "MonsterData", isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.ParseJsonObject);
            // ElitePoint is read as a long, while EncodeJsonObject writes it as an
            // invariant-culture string.
            deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");
            deserializedObject.SummonItemDataInfos = BaseJsonDeserializer.ParseArray<UserItemData>(d, "SummonItemDataInfos", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
            // The base error code uses the shared BaseSocketItem enum, while ErrorCode above uses
            // the enum specific to this response.
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
            // Updated missions come from M in this branch and from UpdatedMissionInfos in the
            // other.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        else {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetEventMonsterList.ErrorCode>(d, "ErrorCode");
            deserializedObject.MonsterData = BaseJsonDeserializer.ParseArray<EventMonsterData>(d, "MonsterData", isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.ParseJsonObject);
            deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");
            deserializedObject.SummonItemDataInfos = BaseJsonDeserializer.ParseArray<UserItemData>(d, "SummonItemDataInfos", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        return true;
    }
    /// <summary>
    /// Serializes the result of EncodeJsonObject, so a null response produces an empty JSON object.
    /// </summary>
    public static string EncodeJsonString(GetEventMonsterList.Response deserializedObject, bool isShorten = true) {
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// Mirrors the parse branches key for key, so any property added here needs a matching read
    /// there. Numbers and booleans become invariant-culture strings: ElitePoint 2500 becomes "2500"
    /// and IsUserRegistered true becomes "True". Enums become their names and null strings are
    /// omitted. List fields are always added, with their contents produced by EncodeArray and the
    /// element converter.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(GetEventMonsterList.Response deserializedObject, bool isShorten = true) {
        var e = new Dictionary<string, object>();
        // A null response gives an empty dictionary rather than an exception.
        if (deserializedObject == null) {
            return e;
        }
        if (isShorten) {
            e.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            // The flag passed to EncodeArray makes each monster element use the same key mode as
            // the outer object.
            e.Add("MonsterData", BaseJsonDeserializer.EncodeArray<EventMonsterData>(deserializedObject.MonsterData, isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.EncodeJsonObject));
            e.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("SummonItemDataInfos", BaseJsonDeserializer.EncodeArray<UserItemData>(deserializedObject.SummonItemDataInfos, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
            // A null ServicePath leaves P out, and MessageKey and MessageArg below are handled the
            // same way.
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
            e.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        else {
            // In the full-name branch only the shared fields change key; ErrorCode, MonsterData,
            // ElitePoint and SummonItemDataInfos are written exactly as in the shortened branch.
            e.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            e.Add("MonsterData", BaseJsonDeserializer.EncodeArray<EventMonsterData>(deserializedObject.MonsterData, isShorten, JsonDeserializer_Shared_DataClass_EventMonsterData.EncodeJsonObject));
            e.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("SummonItemDataInfos", BaseJsonDeserializer.EncodeArray<UserItemData>(deserializedObject.SummonItemDataInfos, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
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
