/*
 * Converts the AccelEggInfo response to and from MiniJSON dictionaries and strings, using one of
 * two key styles chosen by the isShorten flag. In shortened mode, the fields shared with other
 * responses (service path, timings, update flag, base error, message key and argument, and the
 * mission list) use the single letters listed by GetConvertDictionary. The response's own fields
 * and IsUserRegistered keep their full names in both modes. Parsing runs from text through
 * Json.Deserialize into the dictionary overload, and encoding runs from object to dictionary to
 * Json.Serialize. Nested mission entries go to the UserMissionInfo converter with the same flag,
 * so the writer and the reader must use the same flag value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    /// <summary>
    /// The class holds no fields, so calls keep no state between them; every call builds its own
    /// dictionaries and objects.
    /// </summary>
    public static class JsonDeserializer_Shared_AccelEggInfo_Response
    {
        /// <summary>
        /// Returns an empty string for this type, while the request converter returns the request's
        /// ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            string serviceName = string.Empty;;
            return serviceName;
        }

        /// <summary>
        /// Builds the key-renaming table anew on each call. With true it maps full property names
        /// to letters, and with false it maps them back, e.g. "ResponseTimeMs" to "R" or "R" to
        /// "ResponseTimeMs". Only the ten shared fields are listed; ErrorCode, the egg accel
        /// counts, CurrFp, EggAccelFpCosts and IsUserRegistered are absent because their keys never
        /// change. Letters are unique only within this type: "R" is ResponseTimeMs here, but the
        /// request table uses it for RequestTimeMs.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            
            if (isPropertyToShorten) {
                convertDictionary.Add("ServicePath","P");
                convertDictionary.Add("RequestLatency","L");
                convertDictionary.Add("ProcessDelayMs","D");
                convertDictionary.Add("ProcessTimeMs","T");
                convertDictionary.Add("ResponseTimeMs","R");
                convertDictionary.Add("NeedUpdateAsset","U");
                convertDictionary.Add("BaseErrorCode","B");
                convertDictionary.Add("MessageKey","K");
                convertDictionary.Add("MessageArg","A");
                convertDictionary.Add("UpdatedMissionInfos","M");
                
            } else {
                // This branch is the exact inverse of the one above, so both branches must change
                // together. Dictionary.Add throws on a duplicate key, so two fields cannot share a
                // letter.
                convertDictionary.Add("P","ServicePath");
                convertDictionary.Add("L","RequestLatency");
                convertDictionary.Add("D","ProcessDelayMs");
                convertDictionary.Add("T","ProcessTimeMs");
                convertDictionary.Add("R","ResponseTimeMs");
                convertDictionary.Add("U","NeedUpdateAsset");
                convertDictionary.Add("B","BaseErrorCode");
                convertDictionary.Add("K","MessageKey");
                convertDictionary.Add("A","MessageArg");
                convertDictionary.Add("M","UpdatedMissionInfos");
                
            }

            return convertDictionary;
        }

        /// <summary>
        /// Returns false with a default-constructed response when the text does not yield a JSON
        /// object or the object has no keys, so the out value is non-null either way.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
        {
            // The as-cast turns a top-level array or scalar into null instead of throwing.
            var d = Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.AccelEggInfo.Response();
                return false;
            }

            // The dictionary overload always reports true, so this method returns false only for
            // the empty or non-object case handled above.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a fresh response from an already-parsed dictionary and always returns true. It
        /// does not check whether keys exist; missing keys and conversions are left to
        /// BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.AccelEggInfo.Response();
            // Both branches read the same properties in the same order and differ only in the keys
            // used for the shared fields.
            if (isShorten) {
                // The response-specific fields are looked up by their full names even in shortened
                // mode, which matches what EncodeJsonObject writes.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<AccelEggInfo.ErrorCode>(d, "ErrorCode");
                deserializedObject.BasicEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BasicEggAccelCount");
                deserializedObject.MaxEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxEggAccelCount");
                deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
                deserializedObject.TryEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TryEggAccelCount");
                deserializedObject.CurrFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrFp");
                deserializedObject.EggAccelFpCosts = BaseJsonDeserializer.ParseArray<System.Int32>(d, "EggAccelFpCosts");
                // From here, the shared fields use the letters from GetConvertDictionary(true),
                // e.g. ServicePath under "P" and RequestLatency under "L".
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // isShorten is passed on so that each mission element is read with the same key
                // style as its parent.
                deserializedObject.UpdatedMissionInfos =  BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered has no letter and is read by its full name in both modes.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            } else {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<AccelEggInfo.ErrorCode>(d, "ErrorCode");
                deserializedObject.BasicEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BasicEggAccelCount");
                deserializedObject.MaxEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxEggAccelCount");
                deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
                deserializedObject.TryEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TryEggAccelCount");
                deserializedObject.CurrFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrFp");
                deserializedObject.EggAccelFpCosts = BaseJsonDeserializer.ParseArray<System.Int32>(d, "EggAccelFpCosts");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos =  BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Serializes the dictionary built by EncodeJsonObject, so a null response becomes an empty
        /// JSON object.
        /// </summary>
        public static string EncodeJsonString(Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Numbers and booleans are written as strings and enums as their names. Null strings are
        /// left out, so a later parse finds those keys absent.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> encodedObject = new Dictionary<string, object>();
            // A null input returns an empty dictionary instead of throwing.
            if (deserializedObject == null) {
                return encodedObject;
            }

            if (isShorten) {
                // Enum ToString writes the member name, or the number when the value matches no
                // member.
                encodedObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // The invariant culture keeps the text independent of the current locale, e.g.
                // 1500 is always written as "1500".
                encodedObject.Add("BasicEggAccelCount", deserializedObject.BasicEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("MaxEggAccelCount", deserializedObject.MaxEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("TryEggAccelCount", deserializedObject.TryEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("CurrFp", deserializedObject.CurrFp.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("EggAccelFpCosts", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.EggAccelFpCosts));
                // ServicePath, MessageKey and MessageArg are added only when non-null;
                // Dictionary.Add would accept a null value, so this check is what keeps the key
                // out of the output.
                if (deserializedObject.ServicePath != null) {
                    encodedObject.Add("P", deserializedObject.ServicePath);
                }
                encodedObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // Boolean formats as "True" or "False" with a capital letter, as a string and not
                // as a JSON true or false literal.
                encodedObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    encodedObject.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    encodedObject.Add("A", deserializedObject.MessageArg);
                }
                // The mission list is encoded by EncodeArray with the UserMissionInfo encoder and
                // the same flag. Unlike the strings, it is added whether or not the list is null.
                encodedObject.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                encodedObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            } else {
                encodedObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                encodedObject.Add("BasicEggAccelCount", deserializedObject.BasicEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("MaxEggAccelCount", deserializedObject.MaxEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("TryEggAccelCount", deserializedObject.TryEggAccelCount.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("CurrFp", deserializedObject.CurrFp.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("EggAccelFpCosts", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.EggAccelFpCosts));
                if (deserializedObject.ServicePath != null) {
                    encodedObject.Add("ServicePath", deserializedObject.ServicePath);
                }
                encodedObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    encodedObject.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    encodedObject.Add("MessageArg", deserializedObject.MessageArg);
                }
                encodedObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                encodedObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
             // Each branch adds every key once, so Add cannot throw for a duplicate here.
             return encodedObject;
        }
    }
}
