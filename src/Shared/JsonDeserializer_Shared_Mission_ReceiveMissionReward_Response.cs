/*
 * Converts a ReceiveMissionReward response to and from MiniJSON dictionaries and JSON text, with
 * either short keys or full property names. It differs from the ReceiveAllMissionReward response
 * converter in one field: a single RewardInfo object instead of a RewardInfos list. That object is
 * read with BaseJsonDeserializer.ParseClass and written through the MissionRewardInfo encoder only
 * when it is not null. Text is decoded by Json.Deserialize and handed to
 * ParseJsonObject(IDictionary), and encoding builds a dictionary that EncodeJsonString serializes.
 * The key flag passes down to nested objects and list elements, so a whole message uses one key
 * mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Mission_ReceiveMissionReward_Response
    {
        public static string GetServiceName()
        {
            // An empty service name, the same as the other response converter.
            return string.Empty;
        }

        /// <summary>
        /// The map covers only the ten shared response fields. ErrorCode, RewardInfo and
        /// IsUserRegistered are absent because they use the same key in both modes. The true
        /// direction maps names to letters, and false maps letters back to names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                // Letters reuse the meanings from the other response type ("P", "L", "D" and so
                // on), so shortened keys match across the two responses.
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

        public static bool ParseJsonObject(String jsonString, out Shared.Mission.ReceiveMissionReward.Response deserializedObject, bool isShorten = true)
        {
            // The `as` cast gives null for JSON text whose root is not an object.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Null or an empty object returns false, and the out parameter is still set to a new
            // default Response.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Mission.ReceiveMissionReward.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response from an already decoded dictionary. This overload is also the kind
        /// of method that other converters pass as a delegate to ParseClass or ParseArray.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.Mission.ReceiveMissionReward.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.Mission.ReceiveMissionReward.Response();
            if (isShorten == true)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Mission.ReceiveMissionReward.ErrorCode>(d, "ErrorCode");
                // A single nested object is read with ParseClass, not ParseArray, and its own
                // fields use the same key mode through the forwarded isShorten.
                deserializedObject.RewardInfo = BaseJsonDeserializer.ParseClass<Shared.Mission.MissionRewardInfo>(d, "RewardInfo", isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // BaseErrorCode is parsed as the shared base enum under "B", separately from the
                // service-specific ErrorCode above.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // Each element of the "M" list is parsed by the UserMissionInfo converter with the
                // same key mode.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // Same fields and order as the short branch, with full names for the mapped keys.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Mission.ReceiveMissionReward.ErrorCode>(d, "ErrorCode");
                deserializedObject.RewardInfo = BaseJsonDeserializer.ParseClass<Shared.Mission.MissionRewardInfo>(d, "RewardInfo", isShorten, JsonDeserializer_Shared_Mission_MissionRewardInfo.ParseJsonObject);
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
            // Returns true once all assignments finish. It does not report missing keys.
            return true;
        }

        public static String EncodeJsonString(Shared.Mission.ReceiveMissionReward.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.Mission.ReceiveMissionReward.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> serviceJson = new Dictionary<string, object>();
            // A null response gives an empty dictionary, which serializes to "{}" and fails to
            // parse back through the string overload.
            if (deserializedObject == null)
            {
                return serviceJson;
            }
            if (isShorten == true)
            {
                // The enum name from ToString is written under "ErrorCode" in both modes.
                serviceJson.Add("ErrorCode", (object)deserializedObject.ErrorCode.ToString());
                // A null RewardInfo leaves the key out. When present, it is stored as the nested
                // dictionary from the MissionRewardInfo encoder, in the same key mode.
                if (deserializedObject.RewardInfo != null)
                {
                    serviceJson.Add("RewardInfo", (object)JsonDeserializer_Shared_Mission_MissionRewardInfo.EncodeJsonObject(deserializedObject.RewardInfo, isShorten));
                }
                // ServicePath, MessageKey and MessageArg are likewise omitted when null instead of
                // written as JSON null.
                if (deserializedObject.ServicePath != null)
                {
                    serviceJson.Add("P", (object)deserializedObject.ServicePath);
                }
                // Numbers are stored as invariant-culture strings. For example, a ProcessDelayMs
                // of 7 becomes "D": "7".
                serviceJson.Add("L", (object)deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("D", (object)deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("T", (object)deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("R", (object)deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The flag is written as "True" or "False".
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
                // UpdatedMissionInfos is encoded through EncodeArray with the element encoder,
                // with no separate null check here.
                serviceJson.Add("M", (object)BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                serviceJson.Add("IsUserRegistered", (object)deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch mirrors the short one, including the null check on
                // RewardInfo.
                serviceJson.Add("ErrorCode", (object)deserializedObject.ErrorCode.ToString());
                if (deserializedObject.RewardInfo != null)
                {
                    serviceJson.Add("RewardInfo", (object)JsonDeserializer_Shared_Mission_MissionRewardInfo.EncodeJsonObject(deserializedObject.RewardInfo, isShorten));
                }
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
