/*
 * Converts UseCoupon.Request to and from JSON. In the shortened form RequestTimeMs, VersionTimeMs,
 * LoginId and SessionId use one-letter keys; otherwise every field uses its full name. Parsing
 * goes from a string through MiniJSON to the dictionary overload, and encoding builds a dictionary
 * that the string overload serializes. GetConvertDictionary holds the same four letter pairs as
 * the shortened branches, so a key change has to be made in all of them together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.UseCoupon;

namespace Shared
{
public static class JsonDeserializer_Shared_UseCoupon_Request
{
    /// <summary>
    /// Unlike the response classes, which return an empty string, this returns the service name
    /// declared on Request.
    /// </summary>
    public static string GetServiceName()
    {
        return Shared.UseCoupon.Request.ServiceName;
    }

    /// <summary>
    /// For example, true gives "LoginId" → "L" and false gives "L" → "LoginId". A letter only has
    /// to be unique within this class. Here "L" and "R" stand for LoginId and RequestTimeMs, while
    /// in the response classes they stand for RequestLatency and ResponseTimeMs, so one map cannot
    /// be shared across message types.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
        var ret = new Dictionary<string, string>();

        if (isPropertyToShorten)
        {
            ret.Add("RequestTimeMs", "R");
            ret.Add("VersionTimeMs", "V");
            ret.Add("LoginId", "L");
            ret.Add("SessionId", "S");

        }
        else
        {
            ret.Add("R", "RequestTimeMs");
            ret.Add("V", "VersionTimeMs");
            ret.Add("L", "LoginId");
            ret.Add("S", "SessionId");

        }

        return ret;
    }

    
    /// <summary>
    /// Returns false with a new default Request when the text does not yield a non-empty JSON
    /// object; otherwise it defers to the dictionary overload using the same isShorten.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.UseCoupon.Request deserializedObject, bool isShorten = true) {

        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0) {
            deserializedObject = new Shared.UseCoupon.Request();
            return false;
        }

        return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true. Fields are read into a fresh Request whatever keys are present, so a
    /// successful call does not prove that any field was found.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.UseCoupon.Request deserializedObject, bool isShorten = true) {

        deserializedObject = new Shared.UseCoupon.Request();
        if (isShorten) {
            // CouponCode, ProcessTimeMs and IsUserRegistered are not in the convert map, so both
            // branches read them under their full names.
            deserializedObject.CouponCode = BaseJsonDeserializer.ParseValue<string>(d, "CouponCode");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

        }
        else {
            deserializedObject.CouponCode = BaseJsonDeserializer.ParseValue<string>(d, "CouponCode");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

        }
        return true;
    }

    //  JsonObject => Json String
    public static string EncodeJsonString(Shared.UseCoupon.Request deserializedObject, bool isShorten = true)
    {
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// A null request gives an empty dictionary. A null CouponCode, LoginId or SessionId is left
    /// out, not written as null. Times are stored as invariant-culture strings, so a VersionTimeMs
    /// of 42 becomes "V": "42" in the shortened form and "VersionTimeMs": "42" in the full form.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.UseCoupon.Request deserializedObject, bool isShorten = true)
    {
        var encodeObject = new Dictionary<string, object>();

        if (null == deserializedObject) return encodeObject;
        if (isShorten) {
            if (deserializedObject.CouponCode != null) encodeObject.Add("CouponCode", deserializedObject.CouponCode);
            encodeObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.LoginId != null) encodeObject.Add("L", deserializedObject.LoginId);
            if (deserializedObject.SessionId != null) encodeObject.Add("S", deserializedObject.SessionId);
            encodeObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

        } else {
            if (deserializedObject.CouponCode != null) encodeObject.Add("CouponCode", deserializedObject.CouponCode);
            encodeObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            encodeObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.LoginId != null) encodeObject.Add("LoginId", deserializedObject.LoginId);
            if (deserializedObject.SessionId != null) encodeObject.Add("SessionId", deserializedObject.SessionId);
            encodeObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

        }

        return encodeObject;
    }
}
}
