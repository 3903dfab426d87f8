/*
 * Converts the response for an auction gacha reward claim between the response object and a
 * MiniJSON dictionary, in short-key or full-key form. It shares the ten-field key table of the
 * gacha room response and adds two string fields, RewardInfo and RewardTokenInfo, which keep their
 * full names in both modes. Parsing runs through the string overload into the dictionary overload,
 * which fills a new response. Encoding builds a dictionary, handing UpdatedMissionInfos elements
 * to the mission-info encoder, and MiniJSON turns it into text. The isShorten value used to write
 * a payload must also be used to read it.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_GetAuctionGachaReward_Response
    {
        /// <summary>
        /// Returns string.Empty; no service name is tied to this response.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new map per call. RewardInfo, RewardTokenInfo, ErrorCode and IsUserRegistered
        /// have no short form and are left out. Each key is unique in each direction, so Add never
        /// meets a duplicate. A pair whose letter is already used would make Dictionary.Add throw.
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

        public static Boolean ParseJsonObject(string jsonString, out Shared.GetAuctionGachaReward.Response deserializedObject, Boolean isShorten = true)
        {
            // Casting with as turns a non-object JSON root into null, which is handled together
            // with the empty case below.
            IDictionary _jsonResult = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty input gives false plus a default response, so the out parameter is
            // still assigned. The "{}" written for a null response lands here.
            if (_jsonResult == null || _jsonResult.Count == 0)
            {
                deserializedObject = new Shared.GetAuctionGachaReward.Response();
                return false;
            }
            else
            {
                return ParseJsonObject(_jsonResult, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Fills a new response from d and returns true at the end. Emptiness is checked only by
        /// the string overload.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out Shared.GetAuctionGachaReward.Response deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new Shared.GetAuctionGachaReward.Response();

            if (isShorten)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetAuctionGachaReward.ErrorCode>(d, "ErrorCode");
                // RewardInfo and RewardTokenInfo are read as plain strings under their full names
                // in either mode. Any structure inside those strings is not parsed here.
                deserializedObject.RewardInfo = BaseJsonDeserializer.ParseValue<string>(d, "RewardInfo");
                deserializedObject.RewardTokenInfo = BaseJsonDeserializer.ParseValue<string>(d, "RewardTokenInfo");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                // BaseErrorCode is parsed as an enum from "B", while the response's own ErrorCode
                // above uses its full key.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Mission infos are parsed element by element through the delegate, which receives
                // the same isShorten.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else
            {
                // Same fields in the same order as the short branch, only with full key names.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetAuctionGachaReward.ErrorCode>(d, "ErrorCode");
                deserializedObject.RewardInfo = BaseJsonDeserializer.ParseValue<string>(d, "RewardInfo");
                deserializedObject.RewardTokenInfo = BaseJsonDeserializer.ParseValue<string>(d, "RewardTokenInfo");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }

        /// <summary>
        /// Serializes the EncodeJsonObject output with MiniJSON. A null response therefore yields
        /// "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.GetAuctionGachaReward.Response deserializedObject, Boolean isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null response. Int64 fields are written as
        /// invariant-culture strings and booleans as "True" or "False". For example, a
        /// ProcessTimeMs of 250 gives "T": "250" in short mode. Enums are written by name.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.GetAuctionGachaReward.Response deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> _dic = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return _dic;
            }

            if (isShorten)
            {
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Null reward strings are omitted rather than written as null, so a reader sees
                // the key as absent.
                if (deserializedObject.RewardInfo != null)
                {
                    _dic.Add("RewardInfo", deserializedObject.RewardInfo);
                }
                if (deserializedObject.RewardTokenInfo != null)
                {
                    _dic.Add("RewardTokenInfo", deserializedObject.RewardTokenInfo);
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
                // Written through Enum.ToString, so a value with no matching name would be written
                // as its number instead.
                _dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    _dic.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    _dic.Add("A", deserializedObject.MessageArg);
                }
                // Each mission info becomes a nested dictionary through the passed encoder, using
                // the same key style as this object.
                _dic.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch mirrors the short one field for field.
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.RewardInfo != null)
                {
                    _dic.Add("RewardInfo", deserializedObject.RewardInfo);
                }
                if (deserializedObject.RewardTokenInfo != null)
                {
                    _dic.Add("RewardTokenInfo", deserializedObject.RewardTokenInfo);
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
                // UpdatedMissionInfos keeps its full name here, and its elements are encoded with
                // full names too because isShorten is false.
                _dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return _dic;
        }
    }
}
