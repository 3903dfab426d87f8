/*
 * Converts LogFindAccountByNickName.Response objects to and from MiniJSON dictionaries and
 * strings. The short-key or full-name mode is chosen by isShorten. The fields and keys are the
 * same as the AddMessage response converter's, plus an AccountIds string list, which uses the key
 * "AccountIds" in both modes and is not in GetConvertDictionary. Reading goes from a string to an
 * IDictionary and then into a new response object. Writing builds a Dictionary<string, object> for
 * MiniJSON. The nested UpdatedMissionInfos list is handed to the UserMissionInfo converter with
 * the same mode flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_LogFindAccountByNickName_Response
    {
        /// <summary>
        /// Returns an empty string, as the AddMessage response converter does.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The ten pairs match the AddMessage response map exactly. AccountIds and IsUserRegistered
        /// are absent, so tools that rename keys through this map leave those two keys unchanged.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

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

        public static bool ParseJsonObject(string jsonString, out LogFindAccountByNickName.Response deserializedObject, bool isShorten = true)
        {
            // The cast rejects any JSON that is not an object, such as an array or a scalar, by
            // producing null.
            var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Failure, including an empty object, gives a default response in the out parameter
            // and returns false, so callers must check the result rather than test for null.
            if (deserializedDictionary == null || deserializedDictionary.Count == 0)
            {
                deserializedObject = new LogFindAccountByNickName.Response();
                return false;
            }

            return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true once a dictionary is given. Missing keys are not detected here; each
        /// field gets whatever the BaseJsonDeserializer helper returns for its key.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out LogFindAccountByNickName.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new LogFindAccountByNickName.Response();
            if (isShorten)
            {
                // AccountIds is read with the simple ParseArray overload, with no mode flag and no
                // element parser, because its elements are plain strings. The key is the same in
                // both branches.
                deserializedObject.AccountIds = BaseJsonDeserializer.ParseArray<String>(d, "AccountIds");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                // Read with ParseEnum to match the ToString form written by the encoder.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // The mode flag is passed on so that nested mission entries are read with the same
                // short or full keys as this response.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The full-name branch reads the same fields in the same order; only the keys
                // differ from the short branch.
                deserializedObject.AccountIds = BaseJsonDeserializer.ParseArray<String>(d, "AccountIds");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Serializes the result of EncodeJsonObject; a null response becomes "{}".
        /// </summary>
        public static string EncodeJsonString(LogFindAccountByNickName.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(LogFindAccountByNickName.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> returnedDictionary = new Dictionary<string, object>();
            // A null response returns an empty dictionary instead of throwing.
            if (deserializedObject == null)
                return returnedDictionary;

            if (isShorten)
            {
                // AccountIds is added with no null check on the property, so its key is always
                // present, holding whatever EncodeArray returns. It gets no mode flag or element
                // encoder because strings need no key mapping.
                returnedDictionary.Add("AccountIds", BaseJsonDeserializer.EncodeArray<String>(deserializedObject.AccountIds));
                // Optional strings are written only when non-null, so the reader may find P, K or
                // A missing.
                if (deserializedObject.ServicePath != null)
                    returnedDictionary.Add("P", deserializedObject.ServicePath);
                // Int64 values go out as invariant-culture strings. For example, ProcessDelayMs
                // 1200 becomes "1200", not 1200 or "1,200".
                returnedDictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as "True" or "False".
                returnedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // For a defined value the enum's own name is written; an undefined value comes out
                // as its number in text form.
                returnedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    returnedDictionary.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    returnedDictionary.Add("A", deserializedObject.MessageArg);
                // The nested list is always added, and each element is encoded by the
                // UserMissionInfo converter in the same key mode.
                returnedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full key even in short mode and is written as a
                // "True" or "False" string.
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Full-name branch with the same fields, order and null handling. AccountIds and
                // IsUserRegistered are written exactly as in the short branch.
                returnedDictionary.Add("AccountIds", BaseJsonDeserializer.EncodeArray<String>(deserializedObject.AccountIds));
                if (deserializedObject.ServicePath != null)
                    returnedDictionary.Add("ServicePath", deserializedObject.ServicePath);
                returnedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    returnedDictionary.Add("MessageKey", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    returnedDictionary.Add("MessageArg", deserializedObject.MessageArg);
                // isShorten is false here, so each mission entry is written with full property
                // names too.
                returnedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // A new dictionary is built on each call and owned by the caller.
            return returnedDictionary;
        }
    }
}
