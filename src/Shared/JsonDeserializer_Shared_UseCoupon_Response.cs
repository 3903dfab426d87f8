/*
 * Converts UseCoupon.Response between JSON and objects, using the same compact-or-full key scheme
 * as the other response types, with one-letter keys for the ten common response fields. The string
 * parse overload hands MiniJSON's dictionary to the dictionary overload; the string encode
 * overload serializes what EncodeJsonObject builds. The coupon fields CouponCode, Title and
 * Message, together with ErrorCode and IsUserRegistered, keep full names in both forms. Mission
 * entries are delegated to the UserMissionInfo deserializer, and isShorten is passed on so that
 * nested keys follow the outer choice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using Shared.UseCoupon;

namespace Shared
{
public static class JsonDeserializer_Shared_UseCoupon_Response
{
    /// <summary>
    /// Returns an empty string for the response; only the request class supplies a service name.
    /// </summary>
    public static string GetServiceName()
    {
        return string.Empty;
    }

    /// <summary>
    /// Holds the same ten pairs as the ContentsSwitchStatus response map, e.g. "BaseErrorCode" →
    /// "B" with true and "B" → "BaseErrorCode" with false. The coupon-specific fields are not
    /// listed, matching the parse and encode branches that always write them in full.
    /// Dictionary.Add throws on a duplicate, so every letter must stay unique in each direction.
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
    /// Returns false with a new default Response when the text is not a non-empty JSON object,
    /// including when the top level is an array or scalar and the cast gives null.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.UseCoupon.Response deserializedObject, bool isShorten = true) {

        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0) {
            deserializedObject = new Shared.UseCoupon.Response();
            return false;
        }

        return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true after filling a fresh Response. isShorten only chooses which key each
    /// field is read from; the values and their types are the same in both branches.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.UseCoupon.Response deserializedObject, bool isShorten = true) {

        deserializedObject = new Shared.UseCoupon.Response();
        if (isShorten) {
            // ErrorCode uses the coupon-specific enum, while BaseErrorCode below uses the shared
            // BaseSocketItem enum; both are parsed from their names by ParseEnum.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.UseCoupon.ErrorCode>(d, "ErrorCode");
            // CouponCode, Title and Message are read under full names in both branches because
            // they have no letter in GetConvertDictionary.
            deserializedObject.CouponCode = BaseJsonDeserializer.ParseValue<string>(d, "CouponCode");
            deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
            deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
            // The element parser is UserMissionInfo's ParseJsonObject, and isShorten is passed to
            // it, so each entry of the "M" array is read in the compact form as well.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

        }
        else {
            // The full-name branch reads the same fields in the same order, using the keys that
            // GetConvertDictionary(false) maps the letters back to.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.UseCoupon.ErrorCode>(d, "ErrorCode");
            deserializedObject.CouponCode = BaseJsonDeserializer.ParseValue<string>(d, "CouponCode");
            deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
            deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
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

    //  JsonObject => Json String
    public static string EncodeJsonString(Shared.UseCoupon.Response deserializedObject, bool isShorten = true)
    {
        // A null response is serialized as an empty dictionary.
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// Produces the key layout that ParseJsonObject reads for the same isShorten value, so encoding
    /// then parsing with matching flags uses the same keys. A null response returns an empty
    /// dictionary.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.UseCoupon.Response deserializedObject, bool isShorten = true)
    {
        var encodeObject = new Dictionary<string, object>();

        if (null == deserializedObject) return encodeObject;
        if (isShorten) {
            // Enums are written by name through ToString(), which matches the name-based reading
            // done by ParseEnum.
            encodeObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            // A null string field is skipped, so its key is absent from the output; this applies
            // to CouponCode, Title, Message, ServicePath, MessageKey and MessageArg in both
            // branches.
            if (deserializedObject.CouponCode != null) encodeObject.Add("CouponCode", deserializedObject.CouponCode);
            if (deserializedObject.Title != null) encodeObject.Add("Title", deserializedObject.Title);
            if (deserializedObject.Message != null) encodeObject.Add("Message", deserializedObject.Message);
            if (deserializedObject.ServicePath != null) encodeObject.Add("P", deserializedObject.ServicePath);
            // Long and bool values are written as invariant-culture strings so the text does not
            // depend on the thread culture; for example, a ProcessDelayMs of 250 becomes "D":
            // "250" and a false NeedUpdateAsset becomes "U": "False".
            encodeObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("B", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) encodeObject.Add("K", deserializedObject.MessageKey);
            if (deserializedObject.MessageArg != null) encodeObject.Add("A", deserializedObject.MessageArg);
            // Each mission entry is encoded by UserMissionInfo's EncodeJsonObject with the same
            // isShorten, keeping nested keys consistent with this object.
            encodeObject.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            encodeObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

        } else {
            // The full-name branch applies the same null skipping and string formatting as the
            // shortened branch, changing only the keys.
            encodeObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            if (deserializedObject.CouponCode != null) encodeObject.Add("CouponCode", deserializedObject.CouponCode);
            if (deserializedObject.Title != null) encodeObject.Add("Title", deserializedObject.Title);
            if (deserializedObject.Message != null) encodeObject.Add("Message", deserializedObject.Message);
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
