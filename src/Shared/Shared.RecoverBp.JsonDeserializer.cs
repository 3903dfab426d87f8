/*
 * Converts RecoverBp request and response objects to and from MiniJSON dictionaries and text, in
 * either a shortened-key form or a full-property-name form chosen by the isShorten flag. Each
 * class pairs a string entry point with a dictionary overload. Parsing deserializes the text,
 * rejects input that is not an object or has no keys, and then fills a new object field by field
 * through BaseJsonDeserializer. Encoding builds a Dictionary<string, object> and hands it to
 * MiniJSON for text. GetConvertDictionary, the parse branches and the encode branches each
 * hard-code the same short names, so the three must be edited together.
 */
namespace Shared{
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;

/// <summary>
/// Maps the RecoverBp request. Its four short keys R, V, L and S cover only the timing, version and
/// identity fields, while ProcessTimeMs and IsUserRegistered keep their full names in both forms.
/// </summary>
public static class JsonDeserializer_Shared_RecoverBp_Request{
    /// <summary>
    /// Returns the request type's ServiceName constant; the response class returns an empty string
    /// instead.
    /// </summary>
    public static string GetServiceName(){
        return Shared.RecoverBp.Request.ServiceName;
    }
    /// <summary>
    /// Builds a fresh table on each call. With isPropertyToShorten true it maps property name to
    /// short key (LoginId to L); otherwise it maps the reverse (L to LoginId). Only the four
    /// renamed properties appear, so a lookup for ProcessTimeMs or IsUserRegistered misses, which
    /// matches those keys being written in full in both forms.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true){
        var result = new Dictionary<string, string>();
        if (isPropertyToShorten){
            result.Add("RequestTimeMs", "R");
            result.Add("VersionTimeMs", "V");
            result.Add("LoginId", "L");
            result.Add("SessionId", "S");
        }
        else{
            result.Add("R", "RequestTimeMs");
            result.Add("V", "VersionTimeMs");
            result.Add("L", "LoginId");
            result.Add("S", "SessionId");
        }
        return result;
    }
    /// <summary>
    /// Entry point for raw text. It returns false with a default-constructed Request when the text
    /// does not deserialize to a JSON object or the object has no keys, so the out value is never
    /// null. Otherwise the result comes from the dictionary overload.
    /// </summary>
    public static bool ParseJsonObject(
        string jsonString,
        out Shared.RecoverBp.Request deserializedObject,
        bool isShorten = true
    ){
        // The as cast yields null for any deserialized result that is not a dictionary, such as an
        // array or scalar, which sends those cases into the failure branch below.
        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0){
            deserializedObject = new Shared.RecoverBp.Request();
            return false;
        }
        return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true and does not check that any expected key is present, so what a missing
    /// key produces is left to BaseJsonDeserializer.ParseValue. The isShorten flag must match the
    /// form the sender used, because the two branches read different key names for four of the six
    /// fields.
    /// </summary>
    public static bool ParseJsonObject(
        IDictionary d,
        out Shared.RecoverBp.Request deserializedObject,
        bool isShorten = true
    ){
        deserializedObject = new Shared.RecoverBp.Request();
        // The shortened branch reads R, V, L and S, but reads ProcessTimeMs and IsUserRegistered
        // by full name, mirroring their absence from GetConvertDictionary.
        if (isShorten){
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        else{
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        return true;
    }
    /// <summary>
    /// Serializes the dictionary built by EncodeJsonObject, so a null request gives the text of an
    /// empty JSON object rather than null.
    /// </summary>
    public static string EncodeJsonString(
        Shared.RecoverBp.Request deserializedObject,
        bool isShorten = true
    ){
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// Numbers and booleans are stored as strings, not as JSON numbers or booleans. For example,
    /// RequestTimeMs 1500 becomes "1500" and IsUserRegistered false becomes "False".
    /// InvariantCulture keeps that text independent of the machine's culture settings.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(
        Shared.RecoverBp.Request deserializedObject,
        bool isShorten = true
    ){
        var resultDictionary = new Dictionary<string, object>();
        // A null request produces an empty dictionary instead of throwing.
        if (deserializedObject == null){ return resultDictionary; }
        if (isShorten){
            resultDictionary.Add(
                "R",
                deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ProcessTimeMs",
                deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "V",
                deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            // String fields are written only when non-null. For example, with isShorten true,
            // LoginId null and SessionId set, the output has R, ProcessTimeMs, V, S and
            // IsUserRegistered but no L key.
            if (deserializedObject.LoginId != null){
                resultDictionary.Add(
                    "L",
                    deserializedObject.LoginId
                );
            }
            if (deserializedObject.SessionId != null){
                resultDictionary.Add(
                    "S",
                    deserializedObject.SessionId
                );
            }
            resultDictionary.Add(
                "IsUserRegistered",
                deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)
            );
        }
        else{
            // The full-name branch writes the same six entries, keyed by property name.
            resultDictionary.Add(
                "RequestTimeMs",
                deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ProcessTimeMs",
                deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "VersionTimeMs",
                deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            if (deserializedObject.LoginId != null){
                resultDictionary.Add(
                    "LoginId",
                    deserializedObject.LoginId
                );
            }
            if (deserializedObject.SessionId != null){
                resultDictionary.Add(
                    "SessionId",
                    deserializedObject.SessionId
                );
            }
            resultDictionary.Add(
                "IsUserRegistered",
                deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)
            );
        }
        return resultDictionary;
    }
}
/// <summary>
/// Maps the RecoverBp response. Its short keys reuse letters from the request with other meanings
/// (L is RequestLatency here and R is ResponseTimeMs), so a dictionary has to be parsed with the
/// class that matches its direction.
/// </summary>
public static class JsonDeserializer_Shared_RecoverBp_Response{
    /// <summary>
    /// Returns an empty string, unlike the request's ServiceName constant.
    /// </summary>
    public static string GetServiceName(){
        return string.Empty;
    }
    /// <summary>
    /// Covers only the ten envelope fields. ErrorCode, ResultCash, ResultFreeCash, TimeStatInfo and
    /// IsUserRegistered are absent because they use full names in both forms.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true){
        var result = new Dictionary<string, string>();
        if (isPropertyToShorten){
            result.Add("ServicePath", "P");
            result.Add("RequestLatency", "L");
            result.Add("ProcessDelayMs", "D");
            result.Add("ProcessTimeMs", "T");
            result.Add("ResponseTimeMs", "R");
            result.Add("NeedUpdateAsset", "U");
            result.Add("BaseErrorCode", "B");
            result.Add("MessageKey", "K");
            result.Add("MessageArg", "A");
            result.Add("UpdatedMissionInfos", "M");
        }
        else{
            result.Add("P", "ServicePath");
            result.Add("L", "RequestLatency");
            result.Add("D", "ProcessDelayMs");
            result.Add("T", "ProcessTimeMs");
            result.Add("R", "ResponseTimeMs");
            result.Add("U", "NeedUpdateAsset");
            result.Add("B", "BaseErrorCode");
            result.Add("K", "MessageKey");
            result.Add("A", "MessageArg");
            result.Add("M", "UpdatedMissionInfos");
        }
        return result;
    }
    /// <summary>
    /// Uses the same failure contract as the request parser: input that is not an object, or is
    /// empty, returns false with a new Response.
    /// </summary>
    public static bool ParseJsonObject(
        string jsonString,
        out Shared.RecoverBp.Response deserializedObject,
        bool isShorten = true
    ){
        // Any deserialized value that is not a dictionary becomes null here and is reported as a
        // failure below.
        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0){
            deserializedObject = new Shared.RecoverBp.Response();
            return false;
        }
        return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true once given a dictionary. ErrorCode and BaseErrorCode go through
    /// ParseEnum. The nested TimeStatInfo and the UpdatedMissionInfos array are handed to their own
    /// ParseJsonObject methods with the same isShorten flag, so nested objects are read in the same
    /// key form as the outer one.
    /// </summary>
    public static bool ParseJsonObject(
        IDictionary d,
        out Shared.RecoverBp.Response deserializedObject,
        bool isShorten = true
    ){
        deserializedObject = new Shared.RecoverBp.Response();
        if (isShorten){
            // ErrorCode, ResultCash, ResultFreeCash and TimeStatInfo are read by full name even in
            // the shortened branch.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverBp.ErrorCode>(d, "ErrorCode");
            deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
            deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
            deserializedObject.TimeStatInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(
                d,
                "TimeStatInfo",
                isShorten,
                JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject
            );
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
            // In the shortened form the mission list sits under M, and the UserMissionInfo parser
            // turns each element into an entry.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(
                d,
                "M",
                isShorten,
                JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject
            );
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        else{
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverBp.ErrorCode>(d, "ErrorCode");
            deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
            deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
            deserializedObject.TimeStatInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(
                d,
                "TimeStatInfo",
                isShorten,
                JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject
            );
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(
                d,
                "UpdatedMissionInfos",
                isShorten,
                JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject
            );
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        return true;
    }
    public static string EncodeJsonString(
        Shared.RecoverBp.Response deserializedObject,
        bool isShorten = true
    ){
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// Enums are written with ToString(), which gives the member name rather than its number.
    /// Numeric and boolean fields become invariant-culture strings, as in the request encoder. A
    /// null response gives an empty dictionary.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(
        Shared.RecoverBp.Response deserializedObject,
        bool isShorten = true
    ){
        var resultDictionary = new Dictionary<string, object>();
        if (deserializedObject == null){ return resultDictionary; }
        if (isShorten){
            resultDictionary.Add(
                "ErrorCode",
                deserializedObject.ErrorCode.ToString()
            );
            resultDictionary.Add(
                "ResultCash",
                deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ResultFreeCash",
                deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture)
            );
            // TimeStatInfo, ServicePath, MessageKey and MessageArg are omitted when null.
            // UpdatedMissionInfos is always added, leaving its null handling to
            // BaseJsonDeserializer.EncodeArray.
            if (deserializedObject.TimeStatInfo != null){
                resultDictionary.Add(
                    "TimeStatInfo",
                    JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten)
                );
            }
            if (deserializedObject.ServicePath != null){
                resultDictionary.Add(
                    "P",
                    deserializedObject.ServicePath
                );
            }
            resultDictionary.Add(
                "L",
                deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "D",
                deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "T",
                deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "R",
                deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "U",
                deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "B",
                deserializedObject.BaseErrorCode.ToString()
            );
            if (deserializedObject.MessageKey != null){
                resultDictionary.Add(
                    "K",
                    deserializedObject.MessageKey
                );
            }
            if (deserializedObject.MessageArg != null){
                resultDictionary.Add(
                    "A",
                    deserializedObject.MessageArg
                );
            }
            // Each mission entry is encoded by the UserMissionInfo encoder with the same isShorten
            // flag, so nested keys follow the outer form.
            resultDictionary.Add(
                "M",
                BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(
                    deserializedObject.UpdatedMissionInfos,
                    isShorten,
                    JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject
                )
            );
            resultDictionary.Add(
                "IsUserRegistered",
                deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)
            );
        }
        else{
            // The full-name branch emits the same set of entries under property names. The two
            // branches differ only in the ten keys listed by GetConvertDictionary.
            resultDictionary.Add(
                "ErrorCode",
                deserializedObject.ErrorCode.ToString()
            );
            resultDictionary.Add(
                "ResultCash",
                deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ResultFreeCash",
                deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture)
            );
            if (deserializedObject.TimeStatInfo != null){
                resultDictionary.Add(
                    "TimeStatInfo",
                    JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten)
                );
            }
            if (deserializedObject.ServicePath != null){
                resultDictionary.Add(
                    "ServicePath",
                    deserializedObject.ServicePath
                );
            }
            resultDictionary.Add(
                "RequestLatency",
                deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ProcessDelayMs",
                deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ProcessTimeMs",
                deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "ResponseTimeMs",
                deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "NeedUpdateAsset",
                deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)
            );
            resultDictionary.Add(
                "BaseErrorCode",
                deserializedObject.BaseErrorCode.ToString()
            );
            if (deserializedObject.MessageKey != null){
                resultDictionary.Add(
                    "MessageKey",
                    deserializedObject.MessageKey
                );
            }
            if (deserializedObject.MessageArg != null){
                resultDictionary.Add(
                    "MessageArg",
                    deserializedObject.MessageArg
                );
            }
            resultDictionary.Add(
                "UpdatedMissionInfos",
                BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(
                    deserializedObject.UpdatedMissionInfos,
                    isShorten,
                    JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject
                )
            );
            resultDictionary.Add(
                "IsUserRegistered",
                deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)
            );
        }
        return resultDictionary;
    }
}
}//namespace
