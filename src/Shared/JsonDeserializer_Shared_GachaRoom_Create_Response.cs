/*
 * Reads and writes the response to a gacha room creation as MiniJSON dictionaries, with the same
 * short/full key switch as the request but a larger key table. Parsing goes from string to
 * dictionary to a field-by-field fill. GachaResponse is handed to
 * JsonDeserializer_Shared_Gacha_Response and each UpdatedMissionInfos element to
 * JsonDeserializer_Shared_DataClass_UserMissionInfo, both with the caller's isShorten, so the
 * whole tree uses one key style. Encoding mirrors this through those helpers' EncodeJsonObject
 * methods. The short letters belong to this type: "L" here is RequestLatency, whereas in the
 * request it is LoginId.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_GachaRoom_Create_Response
    {
        /// <summary>
        /// No service name is attached to this response, so callers get string.Empty.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Covers the ten response fields that get one-letter keys. ErrorCode, GachaResponse and
        /// IsUserRegistered are written under full names in both modes and are absent here. A fresh
        /// dictionary is built per call, so callers may change it. The letters must stay in step
        /// with the literals in ParseJsonObject and EncodeJsonObject.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                _dic.Add("ServicePath", "P");
                _dic.Add("RequestLatency", "L");
                _dic.Add("ProcessDelayMs", "D");
                _dic.Add("ProcessTimeMs", "T");
                _dic.Add("ResponseTimeMs", "R");
                _dic.Add("NeedUpdateAsset", "U");
                _dic.Add("BaseErrorCode", "B");
                _dic.Add("MessageKey", "K");
                _dic.Add("MessageArg", "A");
                _dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                _dic.Add("P", "ServicePath");
                _dic.Add("L", "RequestLatency");
                _dic.Add("D", "ProcessDelayMs");
                _dic.Add("T", "ProcessTimeMs");
                _dic.Add("R", "ResponseTimeMs");
                _dic.Add("U", "NeedUpdateAsset");
                _dic.Add("B", "BaseErrorCode");
                _dic.Add("K", "MessageKey");
                _dic.Add("A", "MessageArg");
                _dic.Add("M", "UpdatedMissionInfos");
            }
            return _dic;
        }

        public static Boolean ParseJsonObject(string jsonString, out Shared.GachaRoom.Create.Response deserializedObject, Boolean isShorten = true)
        {
            // A non-object root, such as an array or a number, gives null after the cast and lands
            // in the failure branch.
            IDictionary _jsonResult = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty input returns false but still assigns a default response to the out
            // parameter, as C# requires for every return path.
            if (_jsonResult == null || _jsonResult.Count == 0)
            {
                deserializedObject = new Shared.GachaRoom.Create.Response();
                return false;
            }
            else
            {
                return ParseJsonObject(_jsonResult, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Builds a new response, assigns each field from d, then returns true. The empty-input
        /// check lives only in the string overload.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out Shared.GachaRoom.Create.Response deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new Shared.GachaRoom.Create.Response();

            if (isShorten)
            {
                // ErrorCode keeps its full key in both branches; only BaseErrorCode is shortened,
                // to "B".
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.Create.ErrorCode>(d, "ErrorCode");
                // The nested gacha response is read by its own deserializer with the same
                // isShorten, so its inner keys must be in the same style as this object's.
                deserializedObject.GachaResponse = BaseJsonDeserializer.ParseClass<Shared.Gacha.Response>(d, "GachaResponse", isShorten, JsonDeserializer_Shared_Gacha_Response.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Each array element is parsed by the mission-info deserializer passed as a
                // delegate; "M" is the short key for the list.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.Create.ErrorCode>(d, "ErrorCode");
                deserializedObject.GachaResponse = BaseJsonDeserializer.ParseClass<Shared.Gacha.Response>(d, "GachaResponse", isShorten, JsonDeserializer_Shared_Gacha_Response.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // In full-name mode, the mission list and the nested gacha response are also read
                // with full names, because isShorten is passed down.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }

        /// <summary>
        /// Serializes the EncodeJsonObject result. A null response gives "{}", which the string
        /// ParseJsonObject reports as false.
        /// </summary>
        public static string EncodeJsonString(Shared.GachaRoom.Create.Response deserializedObject, Boolean isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null response. Scalars become invariant-culture
        /// strings: a RequestLatency of 42 becomes "42" and a NeedUpdateAsset of false becomes
        /// "False". Enums are written by name through ToString.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.Create.Response deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> _dic = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return _dic;
            }

            if (isShorten)
            {
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // A null GachaResponse is skipped, so its key is missing rather than null. The
                // same holds for the null-checked strings below.
                if (deserializedObject.GachaResponse != null)
                {
                    _dic.Add("GachaResponse", JsonDeserializer_Shared_Gacha_Response.EncodeJsonObject(deserializedObject.GachaResponse, isShorten));
                }
                if (deserializedObject.ServicePath != null)
                {
                    _dic.Add("P", deserializedObject.ServicePath);
                }
                _dic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    _dic.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    _dic.Add("A", deserializedObject.MessageArg);
                }
                // UpdatedMissionInfos goes to EncodeArray, which uses the mission-info encoder to
                // turn each element into a nested dictionary in the same key style.
                _dic.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same values in the same order; only the keys
                // differ.
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.GachaResponse != null)
                {
                    _dic.Add("GachaResponse", JsonDeserializer_Shared_Gacha_Response.EncodeJsonObject(deserializedObject.GachaResponse, isShorten));
                }
                if (deserializedObject.ServicePath != null)
                {
                    _dic.Add("ServicePath", deserializedObject.ServicePath);
                }
                _dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    _dic.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    _dic.Add("MessageArg", deserializedObject.MessageArg);
                }
                _dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return _dic;
        }
    }
}
