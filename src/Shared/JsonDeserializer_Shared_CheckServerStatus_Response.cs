/*
 * Converts a CheckServerStatus.Response to and from MiniJSON dictionaries and JSON text. The
 * isShorten flag chooses between one-letter keys and full property names for the common response
 * fields. ServerVersion, ServerVersionNow, ServerStatus and IsUserRegistered keep their full names
 * in both modes. Parsing text runs Json.Deserialize, rejects non-object or empty results, then
 * fills a fresh Response from the dictionary. Encoding goes the other way, with Json.Serialize
 * producing the text. Nested mission infos use the UserMissionInfo converter with the same flag,
 * so the whole tree shares one key style.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using System.Globalization;

namespace Shared
{
    using MiniJSON;

    public static class JsonDeserializer_Shared_CheckServerStatus_Response
    {
        /// <summary>
        /// Returns an empty string; of these converters, only the request ones carry a service
        /// name.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Covers the ten common response fields, with the reverse map as the exact inverse (for
        /// example "T" to ProcessTimeMs and "R" to ResponseTimeMs). The three server fields and
        /// IsUserRegistered are not listed, so translating keys with this map alone leaves them as
        /// they are.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                dict.Add("ServicePath", "P");
                dict.Add("RequestLatency", "L");
                dict.Add("ProcessDelayMs", "D");
                dict.Add("ProcessTimeMs", "T");
                dict.Add("ResponseTimeMs", "R");
                dict.Add("NeedUpdateAsset", "U");
                dict.Add("BaseErrorCode", "B");
                dict.Add("MessageKey", "K");
                dict.Add("MessageArg", "A");
                dict.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dict.Add("P", "ServicePath");
                dict.Add("L", "RequestLatency");
                dict.Add("D", "ProcessDelayMs");
                dict.Add("T", "ProcessTimeMs");
                dict.Add("R", "ResponseTimeMs");
                dict.Add("U", "NeedUpdateAsset");
                dict.Add("B", "BaseErrorCode");
                dict.Add("K", "MessageKey");
                dict.Add("A", "MessageArg");
                dict.Add("M", "UpdatedMissionInfos");
            }

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out CheckServerStatus.Response deserializedObject, bool isShorten = true)
        {
            // Text that does not deserialize to an IDictionary gives null here.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Both null and "{}" produce a default Response and false, so false does not
            // distinguish an unreadable string from an empty object.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new CheckServerStatus.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true regardless of which keys exist; only the text overload can return false.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out CheckServerStatus.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new CheckServerStatus.Response();

            if (isShorten)
            {
                // The server fields have no short keys, so both branches read them by full name.
                deserializedObject.ServerVersion = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersion");
                deserializedObject.ServerVersionNow = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersionNow");
                deserializedObject.ServerStatus = BaseJsonDeserializer.ParseValue<string>(d, "ServerStatus");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                // In this shortened form "R" is ResponseTimeMs, while the request converters use
                // "R" for RequestTimeMs.
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // isShorten is passed on so nested mission infos are parsed with matching keys.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ServerVersion = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersion");
                deserializedObject.ServerVersionNow = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersionNow");
                deserializedObject.ServerStatus = BaseJsonDeserializer.ParseValue<string>(d, "ServerStatus");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(CheckServerStatus.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null response yields an empty dictionary. Json.Serialize writes that as "{}", which
        /// the text parser then rejects with false.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(CheckServerStatus.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Null strings are skipped, so their keys are absent from the output rather than
                // set to null.
                if (deserializedObject.ServerVersion != null)
                {
                    d.Add("ServerVersion", deserializedObject.ServerVersion);
                }
                if (deserializedObject.ServerVersionNow != null)
                {
                    d.Add("ServerVersionNow", deserializedObject.ServerVersionNow);
                }
                if (deserializedObject.ServerStatus != null)
                {
                    d.Add("ServerStatus", deserializedObject.ServerStatus);
                }
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                // Timing values are written as invariant-culture strings. For example,
                // ProcessTimeMs 42 becomes "T": "42" when shortened or "ProcessTimeMs": "42" in
                // long form.
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // Booleans become "True" or "False", and BaseErrorCode becomes its enum name.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // Unlike the string fields, the mission list key is always added, holding whatever
                // EncodeArray returns for the list.
                d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Mirrors the shortened branch key for key. A field added to one branch needs the
                // same change in the other and in both parse branches.
                if (deserializedObject.ServerVersion != null)
                {
                    d.Add("ServerVersion", deserializedObject.ServerVersion);
                }
                if (deserializedObject.ServerVersionNow != null)
                {
                    d.Add("ServerVersionNow", deserializedObject.ServerVersionNow);
                }
                if (deserializedObject.ServerStatus != null)
                {
                    d.Add("ServerStatus", deserializedObject.ServerStatus);
                }
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
