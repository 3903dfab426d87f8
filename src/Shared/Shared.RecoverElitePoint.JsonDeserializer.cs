/*
 * Converts RecoverElitePoint requests to and from MiniJSON dictionaries and text, with the same
 * key scheme and control flow as the RecoverBp request mapping. String parsing rejects input that
 * is not an object or is empty. Dictionary parsing fills a new object field by field, and encoding
 * writes numbers and booleans as invariant-culture strings. The short-key table, the parse
 * branches and the encode branches hard-code the same names and must change together.
 */
namespace Shared{
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;

/// <summary>
/// Uses the short keys R, V, L and S. ProcessTimeMs and IsUserRegistered keep full names in both
/// forms.
/// </summary>
public static class JsonDeserializer_Shared_RecoverElitePoint_Request{
    public static string GetServiceName(){
        return Shared.RecoverElitePoint.Request.ServiceName;
    }
    /// <summary>
    /// Returns a new table per call: property name to short key when isPropertyToShorten is true,
    /// and short key to property name otherwise. The two fields that are never renamed are left
    /// out.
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
    /// Returns false with a default-constructed Request when the text is not a JSON object or has
    /// no keys. Otherwise it defers to the dictionary overload, so the out value is never null.
    /// </summary>
    public static bool ParseJsonObject(
        string jsonString,
        out Shared.RecoverElitePoint.Request deserializedObject,
        bool isShorten = true
    ){
        var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (d == null || d.Count == 0){
            deserializedObject = new Shared.RecoverElitePoint.Request();
            return false;
        }
        return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true and does not check that keys are present; what a missing key yields is
    /// up to BaseJsonDeserializer.ParseValue. The isShorten flag has to match the sender's form,
    /// because four fields are read under different names in each branch.
    /// </summary>
    public static bool ParseJsonObject(
        IDictionary d,
        out Shared.RecoverElitePoint.Request deserializedObject,
        bool isShorten = true
    ){
        deserializedObject = new Shared.RecoverElitePoint.Request();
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
    public static string EncodeJsonString(
        Shared.RecoverElitePoint.Request deserializedObject,
        bool isShorten = true
    ){
        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    /// <summary>
    /// A null request yields an empty dictionary. Otherwise numbers and booleans are stored as
    /// invariant-culture strings, so VersionTimeMs 42 becomes "42" and a true IsUserRegistered
    /// becomes "True".
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(
        Shared.RecoverElitePoint.Request deserializedObject,
        bool isShorten = true
    ){
        var resultDictionary = new Dictionary<string, object>();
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
            // LoginId and SessionId are written only when non-null, so their keys can be missing
            // from the output.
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
}//namespace
