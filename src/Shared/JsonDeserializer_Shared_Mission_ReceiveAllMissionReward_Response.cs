/*
 * Converts a ReceiveAllMissionReward response to and from MiniJSON dictionaries and JSON text,
 * with either short keys or full property names. Parsing goes from text through Json.Deserialize
 * into ParseJsonObject(IDictionary), which fills a new Response. The two nested lists are handed
 * to BaseJsonDeserializer.ParseArray, using the per-element parsers for MissionRewardInfo and
 * UserMissionInfo. Encoding mirrors this: EncodeJsonObject builds a dictionary, using EncodeArray
 * with the element encoders, and EncodeJsonString serializes it. ErrorCode, RewardInfos and
 * IsUserRegistered are not in the convert dictionary, so they keep their full key names in both
 * modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Mission_ReceiveAllMissionReward_Response
    {
        public static string GetServiceName()
        {
            // An empty service name, unlike the request converter, which returns
            // Request.ServiceName.
            return string.Empty;
        }

        /// <summary>
        /// The short letters are specific to this type. "L" here means RequestLatency and "R" means
        /// ResponseTimeMs, while in the request converter they mean LoginId and RequestTimeMs. A
        /// map must therefore be used only with its own type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                // Each short key must stay unique within one direction, because Dictionary.Add
                // throws on a duplicate key when the map is built.
                dictionary.Add("ServicePath", "P");
                dictionary.Add("RequestLatency", "L");
                dictionary.Add("ProcessDelayMs", "D");
                dictionary.Add("ProcessTimeMs", "T");
                dictionary.Add("ResponseTimeMs", "R");
                dictionary.Add("NeedUpdateAsset", "U");
                dictionary.Add("BaseErrorCode", "B");
                dictionary.Add("MessageKey", "K");
                dictionary.Add("MessageArg", "A");
                dictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dictionary.Add("P", "ServicePath");
                dictionary.Add("L", "RequestLatency");
                dictionary.Add("D", "ProcessDelayMs");
                dictionary.Add("T", "ProcessTimeMs");
                dictionary.Add("R", "ResponseTimeMs");
                dictionary.Add("U", "NeedUpdateAsset");
                dictionary.Add("B", "BaseErrorCode");
                dictionary.Add("K", "MessageKey");
                dictionary.Add("A", "MessageArg");
                dictionary.Add("M", "UpdatedMissionInfos");
            }
            return dictionary;
        }

        public static bool ParseJsonObject(String jsonString, out Shared.Mission.ReceiveAllMissionReward.Response deserializedObject, bool isShorten = true)
        {
            // The `as` cast yields null for JSON that is not an object.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // A non-object or empty object returns false with a default Response, so callers can
            // always read the out value.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Mission.ReceiveAllMissionReward.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.Mission.ReceiveAllMissionReward.Response deserializedObject, bool isShorten = true)
        {
            // A new Response is made per call. Nothing here checks which keys were present, so
            // missing fields take whatever the BaseJsonDeserializer helpers return.
            deserializedObject = new Shared.Mission.ReceiveAllMissionReward.Response();
            if (isShorten == true)
            {
                // ErrorCode is an enum read by its full key even in short mode, and RewardInfos is
                // handled the same way.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Mission.ReceiveAllMissionReward.ErrorCode>(d, "ErrorCode");
                // isShorten is forwarded to the element parser, so each MissionRewardInfo inside
                // the list is read with the same key mode as the outer object.
                deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.Mission.MissionRewardInfo>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // The base error code is a different enum from the service-specific ErrorCode. In
                // short mode it is read from "B".
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // The updated mission list is read from "M" in short mode, and each element is
                // parsed by the UserMissionInfo converter in the same mode.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The long-key branch reads the same fields in the same order, changing only the
                // key strings of the mapped properties.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Mission.ReceiveAllMissionReward.ErrorCode>(d, "ErrorCode");
                deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<Shared.Mission.MissionRewardInfo>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            // Reaching this point returns true. The result says the input was a non-empty object,
            // not that every field was found.
            return true;
        }

        public static String EncodeJsonString(Shared.Mission.ReceiveAllMissionReward.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.Mission.ReceiveAllMissionReward.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> serviceJson = new Dictionary<string, object>();
            // A null response encodes as an empty dictionary, that is "{}".
            // ParseJsonObject(string) treats that as a failure.
            if (deserializedObject == null)
            {
                return serviceJson;
            }
            if (isShorten == true)
            {
                // Enums are written with ToString, which gives the member name. For a value not
                // defined in the enum, it gives the number as text.
                serviceJson.Add("ErrorCode", (object)deserializedObject.ErrorCode.ToString());
                // RewardInfos is always added, through EncodeArray with the element encoder and
                // the same key mode. The only condition on it is the null check on the whole
                // object above.
                serviceJson.Add("RewardInfos", (object)BaseJsonDeserializer.EncodeArray<Shared.Mission.MissionRewardInfo>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.EncodeJsonObject));
                // Null strings such as ServicePath, MessageKey and MessageArg are left out rather
                // than written as JSON null.
                if (deserializedObject.ServicePath != null)
                {
                    serviceJson.Add("P", (object)deserializedObject.ServicePath);
                }
                // Longs are written as invariant-culture strings. For example, a RequestLatency of
                // 42 gives "L": "42".
                serviceJson.Add("L", (object)deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("D", (object)deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("T", (object)deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("R", (object)deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Bools become "True" or "False".
                serviceJson.Add("U", (object)deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("B", (object)deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    serviceJson.Add("K", (object)deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    serviceJson.Add("A", (object)deserializedObject.MessageArg);
                }
                // UpdatedMissionInfos goes under "M" and, like RewardInfos, is added without a
                // null check of its own.
                serviceJson.Add("M", (object)BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                serviceJson.Add("IsUserRegistered", (object)deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch has the same content and conditions as the short branch,
                // with each mapped key spelled out.
                serviceJson.Add("ErrorCode", (object)deserializedObject.ErrorCode.ToString());
                serviceJson.Add("RewardInfos", (object)BaseJsonDeserializer.EncodeArray<Shared.Mission.MissionRewardInfo>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.EncodeJsonObject));
                if (deserializedObject.ServicePath != null)
                {
                    serviceJson.Add("ServicePath", (object)deserializedObject.ServicePath);
                }
                serviceJson.Add("RequestLatency", (object)deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("ProcessDelayMs", (object)deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("ProcessTimeMs", (object)deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("ResponseTimeMs", (object)deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("NeedUpdateAsset", (object)deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("BaseErrorCode", (object)deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    serviceJson.Add("MessageKey", (object)deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    serviceJson.Add("MessageArg", (object)deserializedObject.MessageArg);
                }
                serviceJson.Add("UpdatedMissionInfos", (object)BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                serviceJson.Add("IsUserRegistered", (object)deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return serviceJson;
        }
    }
}
