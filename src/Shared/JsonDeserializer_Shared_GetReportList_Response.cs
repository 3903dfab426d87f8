/*
 * Converts a report-list response between its object form and JSON text or a MiniJSON-style
 * dictionary, with an isShorten flag that selects short or full key names. The string parser
 * deserializes with MiniJSON and passes the dictionary on. The dictionary parser and the encoder
 * handle the two nested lists, ReportDatas and UpdatedMissionInfos, by delegating each element to
 * that element type's own converter, given the same isShorten flag. Only the ten common response
 * fields listed in GetConvertDictionary get one-letter keys. ErrorCode, ReportDatas, Offset,
 * LimitOffset and IsUserRegistered keep their full names in both modes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
    public static class JsonDeserializer_Shared_GetReportList_Response
    {
        public static string GetServiceName ()
        {
            // Unlike the request converter, this one has no service name to report and returns an
            // empty string.
            return string.Empty;
        }

        /// <summary>
        /// Builds a new two-way key map on every call. The letters are local to this type: here L
        /// means RequestLatency and R means ResponseTimeMs, while the battle request converter uses
        /// L for LoginId and R for RequestTimeMs, so the dictionaries cannot be merged.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary (
            bool isPropertyToShorten = true)
        {
            var dict = new Dictionary<string, string> ();

            if (isPropertyToShorten) {
                dict.Add ("ServicePath", "P");
                dict.Add ("RequestLatency", "L");
                dict.Add ("ProcessDelayMs", "D");
                dict.Add ("ProcessTimeMs", "T");
                dict.Add ("ResponseTimeMs", "R");
                dict.Add ("NeedUpdateAsset", "U");
                dict.Add ("BaseErrorCode", "B");
                dict.Add ("MessageKey", "K");
                dict.Add ("MessageArg", "A");
                dict.Add ("UpdatedMissionInfos", "M");
            } else {
                dict.Add ("P", "ServicePath");
                dict.Add ("L", "RequestLatency");
                dict.Add ("D", "ProcessDelayMs");
                dict.Add ("T", "ProcessTimeMs");
                dict.Add ("R", "ResponseTimeMs");
                dict.Add ("U", "NeedUpdateAsset");
                dict.Add ("B", "BaseErrorCode");
                dict.Add ("K", "MessageKey");
                dict.Add ("A", "MessageArg");
                dict.Add ("M", "UpdatedMissionInfos");
            }

            return dict;
        }

        public static bool ParseJsonObject (
            string jsonString,
            out GetReportList.Response deserializedObject,
            bool isShorten = true)
        {
            var dict = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
            // Returns false and a fresh default response when MiniJSON gives no dictionary or an
            // empty one, so the out value is never null.
            if (dict == null || dict.Count == 0) {
                deserializedObject = new GetReportList.Response ();
                return false;    
            }
            // Passes isShorten through unchanged; text written in one key style must be read with
            // the same flag.
            return ParseJsonObject (dict, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Creates a new response and fills every field from the dictionary, then reports success
        /// unconditionally; how absent or bad values are treated is left to BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject (
            IDictionary d,
            out GetReportList.Response deserializedObject,
            bool isShorten = true)
        {
            deserializedObject = new GetReportList.Response ();

            if (isShorten) {
                // Enums are read through ParseEnum, which pairs with the name text that
                // EncodeJsonObject writes via ToString.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <GetReportList.ErrorCode> (d, "ErrorCode");
                // Each list element is parsed by its own type's ParseJsonObject, with isShorten
                // forwarded so that nested objects use the same key style as the outer one.
                deserializedObject.ReportDatas = BaseJsonDeserializer.ParseArray <ReportDataWithLeader> (d, "ReportDatas", isShorten, JsonDeserializer_Shared_DataClass_ReportDataWithLeader.ParseJsonObject);
                deserializedObject.Offset = BaseJsonDeserializer.ParseValue <Int32> (d, "Offset");
                deserializedObject.LimitOffset = BaseJsonDeserializer.ParseValue <Int32> (d, "LimitOffset");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue <String> (d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue <Int64> (d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue <Int64> (d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue <Boolean> (d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <BaseErrorCode> (d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue <String> (d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue <String> (d, "A");
                // In short mode the mission list sits under M. ReportDatas keeps its full key even
                // here.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray <UserMissionInfo> (d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered has no short form, so both branches read the same key.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <Boolean> (d, "IsUserRegistered");
            } else {
                // The full-name branch reads the same fields in the same order and differs only in
                // the ten keys from GetConvertDictionary.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <GetReportList.ErrorCode> (d, "ErrorCode");
                deserializedObject.ReportDatas = BaseJsonDeserializer.ParseArray <ReportDataWithLeader> (d, "ReportDatas", isShorten, JsonDeserializer_Shared_DataClass_ReportDataWithLeader.ParseJsonObject);
                deserializedObject.Offset = BaseJsonDeserializer.ParseValue <Int32> (d, "Offset");
                deserializedObject.LimitOffset = BaseJsonDeserializer.ParseValue <Int32> (d, "LimitOffset");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue <String> (d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue <Int64> (d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue <Int64> (d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue <Boolean> (d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <BaseErrorCode> (d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue <String> (d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue <String> (d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray <UserMissionInfo> (d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <Boolean> (d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString (
            GetReportList.Response deserializedObject,
            bool isShorten = true)
        {
            // Serializes the dictionary from EncodeJsonObject; a null response therefore becomes
            // an empty JSON object.
            return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
        }

        /// <summary>
        /// Writes keys in the spelling that ParseJsonObject reads for the same isShorten value, so
        /// the two round-trip.
        /// </summary>
        public static Dictionary<string ,object> EncodeJsonObject (
            GetReportList.Response deserializedObject,
            bool isShorten = true)
        {
            var dict = new Dictionary<string, object> ();
            // A null response produces an empty dictionary instead of an exception.
            if (deserializedObject == null) {
                return dict;
            }
            if (isShorten) {
                // Enums are written by member name, not by number, so renaming an enum member
                // changes the wire text.
                dict.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
                // The list entry is added whatever ReportDatas holds, and EncodeArray decides what
                // a null list becomes. Only string fields are left out when null.
                dict.Add ("ReportDatas", BaseJsonDeserializer.EncodeArray (deserializedObject.ReportDatas, isShorten, JsonDeserializer_Shared_DataClass_ReportDataWithLeader.EncodeJsonObject));
                dict.Add ("Offset", deserializedObject.Offset.ToString (CultureInfo.InvariantCulture));
                dict.Add ("LimitOffset", deserializedObject.LimitOffset.ToString (CultureInfo.InvariantCulture));
                // Null strings are omitted here and for K and A, which is why a parsed result may
                // lack them.
                if (deserializedObject.ServicePath != null) {
                    dict.Add ("P", deserializedObject.ServicePath);
                }
                // Long values use invariant formatting, so a RequestLatency of 42 becomes "42"
                // under key L.
                dict.Add ("L", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
                dict.Add ("D", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("T", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("R", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
                // Booleans become the strings "True" or "False".
                dict.Add ("U", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
                dict.Add ("B", deserializedObject.BaseErrorCode.ToString ());
                if (deserializedObject.MessageKey != null) {
                    dict.Add ("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    dict.Add ("A", deserializedObject.MessageArg);
                }
                // Mission infos are encoded element by element through UserMissionInfo's
                // converter, passing on the same key style.
                dict.Add ("M", BaseJsonDeserializer.EncodeArray (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dict.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
            } else {
                // Same sequence with full names, so this branch must be edited in step with the
                // short one when a field is added.
                dict.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
                dict.Add ("ReportDatas", BaseJsonDeserializer.EncodeArray (deserializedObject.ReportDatas, isShorten, JsonDeserializer_Shared_DataClass_ReportDataWithLeader.EncodeJsonObject));
                dict.Add ("Offset", deserializedObject.Offset.ToString (CultureInfo.InvariantCulture));
                dict.Add ("LimitOffset", deserializedObject.LimitOffset.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null) {
                    dict.Add ("ServicePath", deserializedObject.ServicePath);
                }
                dict.Add ("RequestLatency", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
                dict.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
                dict.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
                if (deserializedObject.MessageKey != null) {
                    dict.Add ("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    dict.Add ("MessageArg", deserializedObject.MessageArg);
                }
                // In this branch the mission list is written under its full name, and its elements
                // use full keys as well because isShorten is forwarded.
                dict.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dict.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
            }
            return dict;
        }
    }
}
