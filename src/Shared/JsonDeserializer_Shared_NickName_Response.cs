/*
 * Converts the NickName response between its object form and MiniJSON dictionaries or JSON text,
 * including a nested list of user mission info objects. The response combines nickname-specific
 * fields (ErrorCode, NickName, AccountFlag, IsUserRegistered), which keep their full names, with
 * ten common response fields that the isShorten flag turns into one-letter keys. Enums are read
 * through BaseJsonDeserializer.ParseEnum and written with ToString. The mission list is handed to
 * JsonDeserializer_Shared_DataClass_UserMissionInfo with the same flag, so the whole tree is read
 * and written in one key scheme.
 */
namespace Shared
{
    using System.Collections;
    using System.Collections.Generic;
    using MiniJSON;

    public static class JsonDeserializer_Shared_NickName_Response
    {
        /// <summary>
        /// Returns an empty string, unlike the request converters, which return their request
        /// type's ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The short letters here stand for different fields than in the request converters. Here
        /// "L" is RequestLatency and "R" is ResponseTimeMs, while in the requests they are LoginId
        /// and RequestTimeMs. A conversion table must therefore come from the converter for the
        /// exact type being handled.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                result.Add("ServicePath", "P");
                result.Add("RequestLatency", "L");
                result.Add("ProcessDelayMs", "D");
                result.Add("ProcessTimeMs", "T");
                result.Add("ResponseTimeMs", "R");
                result.Add("NeedUpdateAsset", "U");
                result.Add("BaseErrorCode", "B");
                result.Add("MessageKey", "K");
                result.Add("MessageArg", "A");
                result.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                result.Add("P", "ServicePath");
                result.Add("L", "RequestLatency");
                result.Add("D", "ProcessDelayMs");
                result.Add("T", "ProcessTimeMs");
                result.Add("R", "ResponseTimeMs");
                result.Add("U", "NeedUpdateAsset");
                result.Add("B", "BaseErrorCode");
                result.Add("K", "MessageKey");
                result.Add("A", "MessageArg");
                result.Add("M", "UpdatedMissionInfos");
            }

            return result;
        }

        /// <summary>
        /// Returns false only when the text does not yield a non-empty JSON object; the out value
        /// is then a new, unfilled response.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out NickName.Response deserializedObject, bool isShorten = true)
        {
            var dic = Json.Deserialize(jsonString) as IDictionary;

            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new NickName.Response();
                return false;
            }

            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out NickName.Response deserializedObject, bool isShorten = true)
        {
            // Creates the response first so the out parameter is set on every path; the method
            // then returns true without checking which keys were found.
            deserializedObject = new NickName.Response();

            if (isShorten)
            {
                // ErrorCode is read under its full name in both modes, while the base error code
                // moves between "B" and "BaseErrorCode".
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<NickName.ErrorCode>(d, "ErrorCode");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The isShorten flag is passed down so each mission element is parsed in the same
                // key scheme as this response. A list written in long form cannot be read here in
                // short form.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<NickName.ErrorCode>(d, "ErrorCode");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(NickName.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(NickName.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            // A null response yields an empty dictionary, which serializes to "{}". The string
            // ParseJsonObject rejects that, so null does not round-trip.
            if (deserializedObject == null) return d;

            if (isShorten)
            {
                // Enum values are written with ToString. That gives the member name for a defined
                // value and the number for any other, so the text usually carries names.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.NickName != null)
                {
                    d.Add("NickName", deserializedObject.NickName);
                }
                if (deserializedObject.AccountFlag != null)
                {
                    d.Add("AccountFlag", deserializedObject.AccountFlag);
                }
                // Each string field is written only when non-null, so a null ServicePath,
                // MessageKey or MessageArg produces no key at all.
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                // Longs go out as invariant-culture strings. A RequestLatency of 250 is stored as
                // "L": "250" in this branch and as "RequestLatency": "250" in the other.
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset, like IsUserRegistered below, becomes the string "True" or
                // "False".
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // Unlike the string fields, the "M" key is added unconditionally, and EncodeArray
                // decides what a null or empty UpdatedMissionInfos becomes. The element encoder
                // receives isShorten so the nested keys match this dictionary's mode.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // This full-name branch mirrors the short one field for field and in the same
                // order. A new field must be added to both branches here, to both branches of
                // ParseJsonObject, and to GetConvertDictionary if it gets a short key.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.NickName != null)
                {
                    d.Add("NickName", deserializedObject.NickName);
                }
                if (deserializedObject.AccountFlag != null)
                {
                    d.Add("AccountFlag", deserializedObject.AccountFlag);
                }
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
