/*
 * Converts a battle-count request between its object form and the JSON dictionaries handled by
 * MiniJSON, using either shortened keys or full property names. Parsing starts at the string
 * overload of ParseJsonObject, which hands a decoded dictionary to the overload that fills a fresh
 * request field by field. Encoding runs the other way: EncodeJsonObject builds the dictionary and
 * EncodeJsonString serializes it. GetConvertDictionary lists the same renames that the parse and
 * encode branches hard-code, so all three must change together. Only RequestTimeMs, VersionTimeMs,
 * LoginId and SessionId get short keys; IgnoreCoolTime, ProcessTimeMs and IsUserRegistered keep
 * their full names in both modes.
 */
using Shared;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;

namespace Shared {
public static class JsonDeserializer_Shared_GetBattleCount_Request {
    /// <summary>
    /// Returns the service name declared on the request type itself, unlike the response converters
    /// in this document, which return an empty string.
    /// </summary>
    public static string GetServiceName() {
        return GetBattleCount.Request.ServiceName;
    }
    /// <summary>
    /// Builds a new dictionary on every call. With isPropertyToShorten true it maps full property
    /// names to their one-letter keys (RequestTimeMs to R); with false it maps the letters back, so
    /// each branch is the inverse of the other. Properties without a short key are absent from both
    /// directions.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
        var convertDictionary = new Dictionary<string, string>();
        if (isPropertyToShorten) {
            convertDictionary.Add("RequestTimeMs", "R");
            convertDictionary.Add("VersionTimeMs", "V");
            convertDictionary.Add("LoginId", "L");
            convertDictionary.Add("SessionId", "S");
        }
        else {
            // Reverse direction: an entry added to the shortening branch needs its mirror here so
            // the two maps stay inverse.
            convertDictionary.Add("R", "RequestTimeMs");
            convertDictionary.Add("V", "VersionTimeMs");
            convertDictionary.Add("L", "LoginId");
            convertDictionary.Add("S", "SessionId");
        }
        return convertDictionary;
    }
    public static bool ParseJsonObject(string jsonString, out GetBattleCount.Request deserializedObject, bool isShorten = true) {
        // The as cast yields null when the text decodes to an array or scalar instead of an
        // object, so that case falls into the false branch below together with a null result from
        // Deserialize.
        var dataDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        // An empty object is rejected too. The caller still gets a default request through the out
        // parameter, but the false return marks that nothing was read.
        if (dataDictionary == null || dataDictionary.Count == 0) {
            deserializedObject = new GetBattleCount.Request();
            return false;
        }
        return ParseJsonObject(dataDictionary, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true once called. It reads each property from d under the key chosen by
    /// isShorten and does not check itself whether the keys are present. For example, with
    /// isShorten true it reads RequestTimeMs from R and LoginId from L, and a key spelled
    /// RequestTimeMs is never looked up.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out GetBattleCount.Request deserializedObject, bool isShorten = true) {
        deserializedObject = new GetBattleCount.Request();
        if (isShorten) {
            // IgnoreCoolTime, ProcessTimeMs and IsUserRegistered use the same key in both branches
            // because they have no short form.
            deserializedObject.IgnoreCoolTime = BaseJsonDeserializer.ParseValue<bool>(d, "IgnoreCoolTime");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
        }
        else {
            deserializedObject.IgnoreCoolTime = BaseJsonDeserializer.ParseValue<bool>(d, "IgnoreCoolTime");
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
    /// Serializes the dictionary from EncodeJsonObject, so a null request becomes an empty JSON
    /// object.
    /// </summary>
    public static string EncodeJsonString(GetBattleCount.Request deserializedObject, bool isShorten = true) {
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// Writes numbers and booleans as invariant-culture strings rather than JSON numbers or
    /// literals. For example, RequestTimeMs 1500 becomes "1500" and true becomes "True", stored
    /// under R or RequestTimeMs depending on isShorten. String properties that are null are left
    /// out instead of being written as null, while value-type properties are always written.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(GetBattleCount.Request deserializedObject, bool isShorten = true) {
        var e = new Dictionary<string, object>();
        // A null request yields an empty dictionary instead of throwing.
        if (deserializedObject == null) {
            return e;
        }
        if (isShorten) {
            e.Add("IgnoreCoolTime", deserializedObject.IgnoreCoolTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Because null strings are skipped, an encoded request may lack L or S altogether.
            if (deserializedObject.LoginId != null) {
                e.Add("L", deserializedObject.LoginId);
            }
            if (deserializedObject.SessionId != null) {
                e.Add("S", deserializedObject.SessionId);
            }
            e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        else {
            e.Add("IgnoreCoolTime", deserializedObject.IgnoreCoolTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            e.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (deserializedObject.LoginId != null) {
                e.Add("LoginId", deserializedObject.LoginId);
            }
            if (deserializedObject.SessionId != null) {
                e.Add("SessionId", deserializedObject.SessionId);
            }
            e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        return e;
    }
}
}
