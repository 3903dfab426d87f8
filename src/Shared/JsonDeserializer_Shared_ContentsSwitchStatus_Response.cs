/*
 * Converts ContentsSwitchStatus.Response between JSON and objects in one of two forms: a compact
 * form where the common response fields use one-letter keys, or a form that uses the full property
 * names. The string parse overload passes MiniJSON's output to the dictionary overload, which
 * reads each field through BaseJsonDeserializer helpers. Encoding runs the other way: it builds a
 * Dictionary<string, object>, and the string encode overload serializes that with MiniJSON.
 * GetConvertDictionary lists the same letter pairs that the shortened branches hard-code, so
 * renaming a key means editing the dictionary, both parse branches and both encode branches
 * together. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
public static class JsonDeserializer_Shared_ContentsSwitchStatus_Response
{
    /// <summary>
    /// Returns an empty string for this response type, whereas the UseCoupon request class returns
    /// the name declared on its Request.
    /// </summary>
    public static string GetServiceName()
    {
        return string.Empty;
    }

    /// <summary>
    /// Builds a new map on each call. With true it maps a full property name to its letter, and
    /// with false it maps the letter back, e.g. "ProcessTimeMs" → "T" and "T" → "ProcessTimeMs".
    /// Only the ten listed fields are shortened. ErrorCode, ContentsNames, ContentsValues and
    /// IsUserRegistered keep their full names in both encoded forms, so they do not appear here.
    /// Letters must stay unique in each direction, because Dictionary.Add throws on a repeated key.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
        var ret = new Dictionary<string, string>();

        if (isPropertyToShorten)
        {
            ret.Add("ServicePath", "P");
            ret.Add("RequestLatency", "L");
            ret.Add("ProcessDelayMs", "D");
            ret.Add("ProcessTimeMs", "T");
            ret.Add("ResponseTimeMs", "R");
            ret.Add("NeedUpdateAsset", "U");
            ret.Add("BaseErrorCode", "B");
            ret.Add("MessageKey", "K");
            ret.Add("MessageArg", "A");
            ret.Add("UpdatedMissionInfos", "M");

        }
        else
        {
            ret.Add("P", "ServicePath");
            ret.Add("L", "RequestLatency");
            ret.Add("D", "ProcessDelayMs");
            ret.Add("T", "ProcessTimeMs");
            ret.Add("R", "ResponseTimeMs");
            ret.Add("U", "NeedUpdateAsset");
            ret.Add("B", "BaseErrorCode");
            ret.Add("K", "MessageKey");
            ret.Add("A", "MessageArg");
            ret.Add("M", "UpdatedMissionInfos");

        }

        return ret;
    }

    
    /// <summary>
    /// Returns false with a new default Response when the text does not deserialize to a non-empty
    /// JSON object; the "as IDictionary" cast also turns a top-level array or scalar into null.
    /// Otherwise the result comes from the dictionary overload. isShorten must match the form the
    /// text was written in, because the two forms look up different keys for the same field.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out ContentsSwitchStatus.Response deserializedObject, bool isShorten = true) {

        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0) {
            deserializedObject = new ContentsSwitchStatus.Response();
            return false;
        }

        return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true. Every field is read into a fresh Response whatever keys the dictionary
    /// holds, and what an absent or mistyped key produces is decided by the BaseJsonDeserializer
    /// helpers, not here.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out ContentsSwitchStatus.Response deserializedObject, bool isShorten = true) {

        deserializedObject = new ContentsSwitchStatus.Response();
        if (isShorten) {
            // ErrorCode, ContentsNames, ContentsValues and IsUserRegistered are read under the
            // same full-name keys in both branches; only the fields in GetConvertDictionary switch
            // to letters.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ContentsSwitchStatus.ErrorCode>(d, "ErrorCode");
            deserializedObject.ContentsNames = BaseJsonDeserializer.ParseArray<string>(d, "ContentsNames");
            deserializedObject.ContentsValues = BaseJsonDeserializer.ParseArray<string>(d, "ContentsValues");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
            // isShorten is passed down so that each mission entry is parsed by the UserMissionInfo
            // deserializer in the same key form as this outer object.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

        }
        else {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ContentsSwitchStatus.ErrorCode>(d, "ErrorCode");
            deserializedObject.ContentsNames = BaseJsonDeserializer.ParseArray<string>(d, "ContentsNames");
            deserializedObject.ContentsValues = BaseJsonDeserializer.ParseArray<string>(d, "ContentsValues");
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

    //  JsonObject => Json String
    public static string EncodeJsonString(ContentsSwitchStatus.Response deserializedObject, bool isShorten = true)
    {
        // A null response reaches the serializer as an empty dictionary rather than null.
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// Fills the output in the same key scheme that ParseJsonObject reads for the same isShorten
    /// value, and returns an empty dictionary for a null response. Enums are written as their
    /// names, while long and bool values are written as invariant-culture strings. For example, a
    /// RequestLatency of 1500 becomes "L": "1500" and a true NeedUpdateAsset becomes "U": "True",
    /// whatever the current thread culture is.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(ContentsSwitchStatus.Response deserializedObject, bool isShorten = true)
    {
        var encodeObject = new Dictionary<string, object>();

        if (null == deserializedObject) return encodeObject;
        if (isShorten) {
            encodeObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            encodeObject.Add("ContentsNames", BaseJsonDeserializer.EncodeArray(deserializedObject.ContentsNames));
            encodeObject.Add("ContentsValues", BaseJsonDeserializer.EncodeArray(deserializedObject.ContentsValues));
            // A null string is left out instead of being written as JSON null, so its key is
            // absent from the output; ServicePath, MessageKey and MessageArg follow this rule in
            // both branches.
            if (deserializedObject.ServicePath != null) encodeObject.Add("P", deserializedObject.ServicePath);
            encodeObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("B", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) encodeObject.Add("K", deserializedObject.MessageKey);
            if (deserializedObject.MessageArg != null) encodeObject.Add("A", deserializedObject.MessageArg);
            // Each mission entry goes through UserMissionInfo's encoder with the same isShorten,
            // which keeps nested keys in step with the outer form.
            encodeObject.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            encodeObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

        } else {
            // The full-name branch applies the same value formatting and null rules as above,
            // keyed by the property names that GetConvertDictionary(false) maps the letters back
            // to.
            encodeObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            encodeObject.Add("ContentsNames", BaseJsonDeserializer.EncodeArray(deserializedObject.ContentsNames));
            encodeObject.Add("ContentsValues", BaseJsonDeserializer.EncodeArray(deserializedObject.ContentsValues));
            if (deserializedObject.ServicePath != null) encodeObject.Add("ServicePath", deserializedObject.ServicePath);
            encodeObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) encodeObject.Add("MessageKey", deserializedObject.MessageKey);
            if (deserializedObject.MessageArg != null) encodeObject.Add("MessageArg", deserializedObject.MessageArg);
            encodeObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            encodeObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

        }

        return encodeObject;
    }
}
}
