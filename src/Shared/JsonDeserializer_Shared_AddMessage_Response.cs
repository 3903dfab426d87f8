/*
 * Converts AddMessage.Response objects to and from MiniJSON dictionaries and strings, in either
 * short-key or full-name mode. GetConvertDictionary lists the ten shortened properties (P, L, D,
 * T, R, U, B, K, A, M). The reader and writer use exactly those keys in short mode and full
 * property names otherwise; IsUserRegistered keeps its full name in both. The nested
 * UpdatedMissionInfos list is handed element by element to the UserMissionInfo converter with the
 * same isShorten flag, so nested objects use the same key mode as the outer response.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_AddMessage_Response
    {
        /// <summary>
        /// Returns an empty string, unlike the request converter, which reads
        /// AddMessage.Request.ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// A new map on each call. Short keys are only meaningful within one type: here R means
        /// ResponseTimeMs, while the request converter uses R for RequestTimeMs. IsUserRegistered
        /// is not listed because it has no short form.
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

        public static bool ParseJsonObject(string jsonString, out AddMessage.Response deserializedObject, bool isShorten = true)
        {
            // A result that is not a JSON object becomes null through the cast and is rejected
            // below.
            var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty input, including "{}", returns false with a new default response in
            // the out parameter.
            if (deserializedDictionary == null || deserializedDictionary.Count == 0)
            {
                deserializedObject = new AddMessage.Response();
                return false;
            }

            return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true whenever a dictionary is given; it does not check which keys are present.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out AddMessage.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new AddMessage.Response();
            if (isShorten)
            {
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                // BaseErrorCode goes through ParseEnum rather than ParseValue, to match the
                // ToString text written by EncodeJsonObject.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // isShorten is passed on, so each element of the "M" array is read by the
                // UserMissionInfo converter using short keys as well.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // The key is the full name even in short mode, matching the writer and the absence
                // of this property from GetConvertDictionary.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // This branch mirrors the short one field for field, reading full property names.
                // The two branches must be kept in step.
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

        public static string EncodeJsonString(AddMessage.Response deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary built by EncodeJsonObject, so a null response produces
            // "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(AddMessage.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> returnedDictionary = new Dictionary<string, object>();
            // A null response yields an empty dictionary rather than an exception.
            if (deserializedObject == null)
                return returnedDictionary;

            if (isShorten)
            {
                // A null ServicePath, MessageKey or MessageArg leaves its key out; every other
                // field is always written.
                if (deserializedObject.ServicePath != null)
                    returnedDictionary.Add("P", deserializedObject.ServicePath);
                // Int64 values are written as invariant-culture strings. For example,
                // RequestLatency 25 becomes "25", with no grouping or culture-specific digits.
                returnedDictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Boolean fields become "True" or "False" strings, not JSON booleans.
                returnedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Enum ToString writes the member name for a defined value, or the number as text
                // for a value with no name.
                returnedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    returnedDictionary.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    returnedDictionary.Add("A", deserializedObject.MessageArg);
                // The mission list is always added with no null check on the property; its value
                // is whatever EncodeArray returns. Each element is encoded by the UserMissionInfo
                // converter in the same key mode.
                returnedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Full-name branch: the same fields, order and null rules as the short branch,
                // with only the keys changed.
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
                // isShorten is false on this path, so nested UserMissionInfo elements are also
                // written with full names.
                returnedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                returnedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Returns a new dictionary that the caller owns.
            return returnedDictionary;
        }
    }
}
