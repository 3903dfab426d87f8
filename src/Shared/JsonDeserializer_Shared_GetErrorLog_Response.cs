/*
 * Converts a GetErrorLog Response to and from MiniJSON dictionaries and strings, with short or
 * full keys selected by isShorten. Parsing text goes through MiniJSON to a dictionary and then
 * through the dictionary parser, while encoding builds the dictionary and serializes it. The
 * fields are those of the CleanMessage response plus a Data string. The mission info list is
 * delegated to the shared array helpers with the UserMissionInfo converters and the same isShorten
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.GetErrorLog;

namespace Shared
{
    public static class JsonDeserializer_Shared_GetErrorLog_Response
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Data and IsUserRegistered have no entries, so they keep their full names in both forms.
        /// Short keys are per class: here L is RequestLatency, whereas the GetErrorLog request uses
        /// L for LoginId. Using the other class's dictionary would therefore silently rename
        /// fields.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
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

        public static bool ParseJsonObject(string jsonString, out Response deserializedObject, bool isShorten = true)
        {
            // The as-cast to IDictionary is null for any non-object JSON value. That case and an
            // empty object both return false with a default Response.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true once reached, whichever keys are found. The caller must pass the same
        /// isShorten value that was used for encoding, because the two branches share only the Data
        /// and IsUserRegistered key names.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Response();

            if (isShorten)
            {
                // Data is read as a plain string under the same key in both branches, and any
                // structure inside it is left to the caller.
                deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // ParseEnum reads the error code, which the encoder writes as the enum member's
                // name.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Passing isShorten and the UserMissionInfo parser lets each nested mission object
                // be read in the same key form as this response.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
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

        public static string EncodeJsonString(Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null Response produces an empty dictionary, which would fail the string parser's
            // Count check if read back.
            if (deserializedObject == null) return d;
            if (isShorten)
            {
                // Data, ServicePath, MessageKey and MessageArg are dropped when null, while the
                // numeric, boolean and enum fields are always written. Numbers become
                // invariant-culture strings, so a RequestLatency of 37 is written as "37". The
                // bool is written as "True" or "False" and the error code as its member name.
                if (deserializedObject.Data != null) d.Add("Data", deserializedObject.Data);
                if (deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
                // The M key is added even when UpdatedMissionInfos is null; the value stored then
                // is whatever EncodeArray returns for it.
                d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // This branch mirrors the shortened branch key for key. To keep round trips
                // intact, a field added or removed here must also change in the other branch, in
                // ParseJsonObject and in GetConvertDictionary.
                if (deserializedObject.Data != null) d.Add("Data", deserializedObject.Data);
                if (deserializedObject.ServicePath != null) d.Add("ServicePath", deserializedObject.ServicePath);
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) d.Add("MessageKey", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null) d.Add("MessageArg", deserializedObject.MessageArg);
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
