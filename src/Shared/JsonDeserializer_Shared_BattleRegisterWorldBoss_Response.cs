/*
 * Converts the world-boss battle registration response to and from MiniJSON dictionaries and JSON
 * text. Fields specific to this response, such as ErrorCode, BattleDataTransfer, Ticket, Cash and
 * Money, keep long keys in both forms. The ten common response fields listed in
 * GetConvertDictionary (timing, error, message and updated-mission data) switch to one-letter keys
 * when isShorten is true. Nested objects and the mission list are handled by the converters for
 * their own types, and isShorten is passed down so one flag controls the whole tree. Encoding and
 * decoding must use the same flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
namespace Shared
{
    public static class JsonDeserializer_Shared_BattleRegisterWorldBoss_Response
    {
        /// <summary>
        /// Returns an empty name, unlike the request converter, which returns the request's
        /// ServiceName.
        /// </summary>
        public static string GetServiceName(){ return string.Empty; }
        /// <summary>
        /// With true the table maps long names to one-letter keys ("BaseErrorCode" to "B"), and
        /// with false it maps them back. Dictionary.Add throws on a duplicate key, so each letter
        /// may appear only once. A new field cannot reuse a letter that is already taken here, such
        /// as "R" (ResponseTimeMs) or "L" (RequestLatency).
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var d = new Dictionary<string, string>();
            if(isPropertyToShorten)
            {
                d.Add("ServicePath", "P");
                d.Add("RequestLatency", "L");
                d.Add("ProcessDelayMs", "D");
                d.Add("ProcessTimeMs", "T");
                d.Add("ResponseTimeMs", "R");
                d.Add("NeedUpdateAsset", "U");
                d.Add("BaseErrorCode", "B");
                d.Add("MessageKey", "K");
                d.Add("MessageArg", "A");
                d.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                d.Add("P", "ServicePath");
                d.Add("L", "RequestLatency");
                d.Add("D", "ProcessDelayMs");
                d.Add("T", "ProcessTimeMs");
                d.Add("R", "ResponseTimeMs");
                d.Add("U", "NeedUpdateAsset");
                d.Add("B", "BaseErrorCode");
                d.Add("K", "MessageKey");
                d.Add("A", "MessageArg");
                d.Add("M", "UpdatedMissionInfos");
            }
            return d;
        }
        /// <summary>
        /// Returns false when the text does not decode to a dictionary with at least one entry, for
        /// example "{}" or a JSON array. The out value is then a new default Response rather than
        /// null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out BattleRegisterWorldBoss.Response deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0)
            {
                deserializedObject = new BattleRegisterWorldBoss.Response();
                return false;
            }
            else return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out BattleRegisterWorldBoss.Response deserializedObject, bool isShorten = true)
        {
            // A new Response is created before any key is read. This overload has no failure path
            // and always returns true.
            deserializedObject = new BattleRegisterWorldBoss.Response();
            if(isShorten)
            {
                // ErrorCode belongs to this response and is read under its full name even in short
                // form. The shared BaseErrorCode further down is the one read from "B".
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRegisterWorldBoss.ErrorCode>(d, "ErrorCode");
                // Nested objects go through ParseClass with the nested converter's ParseJsonObject
                // as the callback and the same isShorten. A short-keyed outer object therefore
                // expects short-keyed nested objects as well.
                deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(
                    d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
                // Shared.DataClass.BattleDataTransfer
                deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<DataClass.BattleHostInfo>(
                    d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
                // Shared.DataClass.BattleHostInfo
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<bool>(d, "UseTicket");
                // System.Boolean
                deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
                // System.Int64
                deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
                // System.Int64
                deserializedObject.Ticket = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(
                    d, "Ticket", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                // Shared.DataClass.UserItemData
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
                // System.Int64
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                // System.String
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                // System.Int64
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                // System.Int64
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                // System.Int64
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                // System.Int64
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // System.Boolean
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                // MessageKey and MessageArg are read from "K" and "A". UpdatedMissionInfos is read
                // from "M" through ParseArray, which hands each element to the mission converter
                // with the same flag.
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                // System.String
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // System.String
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(
                    d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // Shared.DataClass.UserMissionInfo
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
                // System.Boolean
            }
            else
            {
                // The long-form branch differs from the short one only in the ten keys from
                // GetConvertDictionary. Fields outside that table, including nested objects and
                // IsUserRegistered, read the same key in both branches.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRegisterWorldBoss.ErrorCode>(d, "ErrorCode");
                deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(
                    d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
                // Shared.DataClass.BattleDataTransfer
                deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<DataClass.BattleHostInfo>(
                    d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
                // Shared.DataClass.BattleHostInfo
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<bool>(d, "UseTicket");
                // System.Boolean
                deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
                // System.Int64
                deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
                // System.Int64
                deserializedObject.Ticket = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(
                    d, "Ticket", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                // Shared.DataClass.UserItemData
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
                // System.Int64
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                // System.String
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                // System.Int64
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                // System.Int64
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                // System.Int64
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                // System.Int64
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                // System.Boolean
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                // In long form every key equals the property name, so "MessageKey" is read into
                // MessageKey.
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                // System.String
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // System.String
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(
                    d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // Shared.DataClass.UserMissionInfo
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
                // System.Boolean
            }
            // A dictionary that lacks every expected key still returns true. Success here only
            // means the input was a dictionary.
            return true;
        }
        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject, so a null response becomes "{}".
        /// </summary>
        public static string EncodeJsonString(BattleRegisterWorldBoss.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        public static Dictionary<string, object> EncodeJsonObject(BattleRegisterWorldBoss.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // Null input returns an empty dictionary instead of throwing.
            if(deserializedObject == null) return d;
            if(isShorten)
            {
                // Enums are written by name. Numbers and booleans are written as invariant-culture
                // strings, so Cash 1200 becomes "1200" and UseTicket false becomes "False".
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Nested objects are added only when they are non-null, so a response without
                // BattleDataTransfer has no such key. The nested encoder gets isShorten, so its
                // keys follow the same form as the outer object.
                if(deserializedObject.BattleDataTransfer != null) d.Add(
                    "BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
                // Shared.DataClass.BattleDataTransfer
                if(deserializedObject.BattleHostInfo != null) d.Add(
                    "BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                // Shared.DataClass.BattleHostInfo
                d.Add("UseTicket", deserializedObject.UseTicket.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
                d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.Ticket != null)
                d.Add("Ticket", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.Ticket, isShorten));
                // Shared.DataClass.UserItemData
                d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
                // System.String
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                // Null message strings are left out, so a null MessageKey produces no "K" key. The
                // "M" list that follows is added without a null check, so its null handling is
                // left to EncodeArray.
                if(deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
                // System.String
                if(deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
                // System.String
                d.Add("M", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // Shared.DataClass.UserMissionInfo
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
            }
            else
            {
                // The long-form encoding mirrors the short one key for key, except that the ten
                // mapped fields use their full names. For example, ResponseTimeMs 250 is written
                // as "ResponseTimeMs": "250" instead of "R": "250".
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // The nested encoder again receives isShorten, here false, so nested objects are
                // written with long keys to match.
                if(deserializedObject.BattleDataTransfer != null) d.Add(
                    "BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
                // Shared.DataClass.BattleDataTransfer
                if(deserializedObject.BattleHostInfo != null) d.Add(
                    "BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                // Shared.DataClass.BattleHostInfo
                d.Add("UseTicket", deserializedObject.UseTicket.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
                d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.Ticket != null)
                d.Add("Ticket", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.Ticket, isShorten));
                // Shared.DataClass.UserItemData
                d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                if(deserializedObject.ServicePath != null) d.Add("ServicePath", deserializedObject.ServicePath);
                // System.String
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // System.Int64
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                // As in the short branch, null strings are omitted, so a decoded copy has no
                // "MessageKey" key when the original value was null.
                if(deserializedObject.MessageKey != null) d.Add("MessageKey", deserializedObject.MessageKey);
                // System.String
                if(deserializedObject.MessageArg != null) d.Add("MessageArg", deserializedObject.MessageArg);
                // System.String
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // Shared.DataClass.UserMissionInfo
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
                // System.Boolean
            }
            // The returned dictionary holds only strings, nested dictionaries and the encoded
            // array, which is what Json.Serialize turns into text.
            return d;
        }
    }
}
