/*
 * Converts item-use response objects to and from the dictionary form that MiniJSON reads and
 * writes, in one of two key layouts. In the shortened layout, the ten properties listed by
 * GetConvertDictionary use one-letter keys and the rest keep their full names. In the long layout
 * every property uses its full name. The string overloads wrap the dictionary overloads: parsing
 * deserializes the text first, and encoding serializes the built dictionary last. The same
 * isShorten flag is passed to the nested time, booster and mission converters, so one message uses
 * one layout at every depth.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Shared;

namespace Shared
{
    /// <summary>
    /// Holds no state: every method builds a new dictionary or Response on each call, so nothing
    /// carries over between calls.
    /// </summary>
    public static class JsonDeserializer_Shared_ItemUse_Response
    {
        /// <summary>
        /// Returns an empty string rather than a constant read from the Response type, unlike the
        /// login request converter, which reads its name from the request class.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new map on each call, so a caller may change the result without affecting later
        /// calls. With isPropertyToShorten true, keys are full names and values are short keys,
        /// e.g. "ServicePath" -&gt; "P". With false the map is inverted, e.g. "P" -&gt;
        /// "ServicePath". ErrorCode, ItemNumber, Stack, Type, TimeStatInfo, AccountFlag,
        /// BoosterInfo and IsUserRegistered have no entry and keep their full names in both
        /// layouts.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                d.Add("ServicePath"                   , "P");
                d.Add("RequestLatency"                , "L");
                d.Add("ProcessDelayMs"                , "D");
                d.Add("ProcessTimeMs"                 , "T");
                d.Add("ResponseTimeMs"                , "R");
                d.Add("NeedUpdateAsset"               , "U");
                d.Add("BaseErrorCode"                 , "B");
                d.Add("MessageKey"                    , "K");
                d.Add("MessageArg"                    , "A");
                d.Add("UpdatedMissionInfos"           , "M");
            }
            else
            {
                // The entries here must stay the exact inverse of the branch above; a property
                // added to only one branch could be converted one way but not back.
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
        /// Returns false with a default Response when the text does not give a JSON object with at
        /// least one member; for example "{}", "[1,2]", "null" or a bare number all fail the cast
        /// or count check. Otherwise it delegates to the dictionary overload. The out value is a
        /// Response in every case, never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.ItemUse.Response deserializedObject, bool isShorten = true)
        {
            // The `as` cast turns an array, scalar or null result into null instead of throwing,
            // so one check below covers every non-object input.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.ItemUse.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Assigns every property from the key that belongs to the chosen layout and always returns
        /// true. How an absent or mistyped key is handled is left to BaseJsonDeserializer's Parse
        /// methods. Only the string overload can report failure.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.ItemUse.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ItemUse.Response();

            // Both branches read ErrorCode through BoosterInfo and IsUserRegistered under the same
            // keys. Only ServicePath through UpdatedMissionInfos switch between one-letter and
            // full names, matching GetConvertDictionary.
            if (isShorten)
            {
                deserializedObject.ErrorCode                         = BaseJsonDeserializer.ParseEnum<Shared.ItemUse.ErrorCode>(d, "ErrorCode"); 
                deserializedObject.ItemNumber                        = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber"); 
                deserializedObject.Stack                             = BaseJsonDeserializer.ParseValue<int>(d, "Stack"); 
                deserializedObject.Type                              = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ItemType>(d, "Type"); 
                // Nested objects go to their own converters with the same isShorten value. A
                // short-key outer message therefore expects short keys inside TimeStatInfo and
                // BoosterInfo too.
                deserializedObject.TimeStatInfo                      = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject); 
                deserializedObject.AccountFlag                       = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag"); 
                deserializedObject.BoosterInfo                       = BaseJsonDeserializer.ParseClass<Shared.DataClass.BoosterInfo>(d, "BoosterInfo", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject); 
                deserializedObject.ServicePath                       = BaseJsonDeserializer.ParseValue<string>(d, "P"); 
                deserializedObject.RequestLatency                    = BaseJsonDeserializer.ParseValue<long>(d, "L"); 
                deserializedObject.ProcessDelayMs                    = BaseJsonDeserializer.ParseValue<long>(d, "D"); 
                deserializedObject.ProcessTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "T"); 
                deserializedObject.ResponseTimeMs                    = BaseJsonDeserializer.ParseValue<long>(d, "R"); 
                deserializedObject.NeedUpdateAsset                   = BaseJsonDeserializer.ParseValue<bool>(d, "U"); 
                // BaseErrorCode comes from "B" and is a separate enum from the item-use ErrorCode
                // read above.
                deserializedObject.BaseErrorCode                     = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B"); 
                deserializedObject.MessageKey                        = BaseJsonDeserializer.ParseValue<string>(d, "K"); 
                deserializedObject.MessageArg                        = BaseJsonDeserializer.ParseValue<string>(d, "A"); 
                // Each element of the array under "M" is parsed by the mission-info converter in
                // the same layout.
                deserializedObject.UpdatedMissionInfos               = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); 
                // IsUserRegistered has no entry in GetConvertDictionary, so it is read under its
                // full name even in the shortened layout.
                deserializedObject.IsUserRegistered                   = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }
            else
            {
                // In the long layout every key equals its property name. The nested converters
                // still receive isShorten, which is false here.
                deserializedObject.ErrorCode                         = BaseJsonDeserializer.ParseEnum<Shared.ItemUse.ErrorCode>(d, "ErrorCode"); 
                deserializedObject.ItemNumber                        = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber"); 
                deserializedObject.Stack                             = BaseJsonDeserializer.ParseValue<int>(d, "Stack"); 
                deserializedObject.Type                              = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ItemType>(d, "Type"); 
                deserializedObject.TimeStatInfo                      = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject); 
                deserializedObject.AccountFlag                       = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag"); 
                deserializedObject.BoosterInfo                       = BaseJsonDeserializer.ParseClass<Shared.DataClass.BoosterInfo>(d, "BoosterInfo", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject); 
                deserializedObject.ServicePath                       = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath"); 
                deserializedObject.RequestLatency                    = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency"); 
                deserializedObject.ProcessDelayMs                    = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs"); 
                deserializedObject.ProcessTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); 
                deserializedObject.ResponseTimeMs                    = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs"); 
                deserializedObject.NeedUpdateAsset                   = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset"); 
                deserializedObject.BaseErrorCode                     = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode"); 
                deserializedObject.MessageKey                        = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey"); 
                deserializedObject.MessageArg                        = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg"); 
                deserializedObject.UpdatedMissionInfos               = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); 
                deserializedObject.IsUserRegistered                   = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }

            return true;
        }

        /// <summary>
        /// Serializes the map built by EncodeJsonObject, so a null Response becomes an empty JSON
        /// object, "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.ItemUse.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Writes the same keys that ParseJsonObject reads in the same layout. Encoding and then
        /// parsing with one isShorten value therefore finds every written key. Numbers, booleans
        /// and enums are stored as strings, so the JSON carries them as quoted text rather than as
        /// numbers or literals.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ItemUse.Response deserializedObject, bool isShorten = true)
        {
            var o = new Dictionary<string, object>();

            // A null Response gives an empty map instead of an exception.
            if (deserializedObject == null)
            {
                return o;
            }

            if (isShorten)
            {
                // Members of value type are always written. Strings and nested objects are written
                // only when they are not null, so an absent key in the output means the source
                // value was null.
                o.Add("ErrorCode"                         , deserializedObject.ErrorCode.ToString()); 
                // InvariantCulture keeps number text independent of the thread's culture; for
                // example, ItemNumber -5 is always written as "-5".
                o.Add("ItemNumber"                        , deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture)); 
                o.Add("Stack"                             , deserializedObject.Stack.ToString(CultureInfo.InvariantCulture)); 
                // Enum ToString gives the member name, or the number when the value matches no
                // named member.
                o.Add("Type"                              , deserializedObject.Type.ToString()); 
                if (deserializedObject.TimeStatInfo != null)
                    o.Add("TimeStatInfo"                      , JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten)); 
                if (deserializedObject.AccountFlag != null)
                    o.Add("AccountFlag"                       , deserializedObject.AccountFlag); 
                if (deserializedObject.BoosterInfo != null)
                    o.Add("BoosterInfo"                       , JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject(deserializedObject.BoosterInfo, isShorten)); 
                if (deserializedObject.ServicePath != null)
                    o.Add("P"                                 , deserializedObject.ServicePath); 
                // The four timing longs are always written; for example, RequestLatency 120 is
                // stored as "L":"120".
                o.Add("L"                                 , deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); 
                o.Add("D"                                 , deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("T"                                 , deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("R"                                 , deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); 
                // bool.ToString gives a capitalized word, so NeedUpdateAsset true is stored as
                // "U":"True".
                o.Add("U"                                 , deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); 
                o.Add("B"                                 , deserializedObject.BaseErrorCode.ToString()); 
                if (deserializedObject.MessageKey != null)
                    o.Add("K"                                 , deserializedObject.MessageKey); 
                if (deserializedObject.MessageArg != null)
                    o.Add("A"                                 , deserializedObject.MessageArg); 
                // Added without a null check, unlike the other reference members. What EncodeArray
                // stores for a null list is decided there.
                o.Add("M"                                 , BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); 
                // IsUserRegistered keeps its full-name key in both layouts, matching the parser.
                o.Add("IsUserRegistered"                  , deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            else
            {
                // The long layout writes the same members under the same null rules as the
                // shortened branch; only the key names differ.
                o.Add("ErrorCode"                         , deserializedObject.ErrorCode.ToString()); 
                o.Add("ItemNumber"                        , deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture)); 
                o.Add("Stack"                             , deserializedObject.Stack.ToString(CultureInfo.InvariantCulture)); 
                o.Add("Type"                              , deserializedObject.Type.ToString()); 
                if (deserializedObject.TimeStatInfo != null)
                    o.Add("TimeStatInfo"                      , JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten)); 
                if (deserializedObject.AccountFlag != null)
                    o.Add("AccountFlag"                       , deserializedObject.AccountFlag); 
                if (deserializedObject.BoosterInfo != null)
                    o.Add("BoosterInfo"                       , JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject(deserializedObject.BoosterInfo, isShorten)); 
                if (deserializedObject.ServicePath != null)
                    o.Add("ServicePath"                       , deserializedObject.ServicePath); 
                o.Add("RequestLatency"                    , deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); 
                o.Add("ProcessDelayMs"                    , deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("ProcessTimeMs"                     , deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("ResponseTimeMs"                    , deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("NeedUpdateAsset"                   , deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); 
                o.Add("BaseErrorCode"                     , deserializedObject.BaseErrorCode.ToString()); 
                if (deserializedObject.MessageKey != null)
                    o.Add("MessageKey"                        , deserializedObject.MessageKey); 
                if (deserializedObject.MessageArg != null)
                    o.Add("MessageArg"                        , deserializedObject.MessageArg); 
                // The mission list is encoded element by element with the same isShorten value, so
                // nested keys follow the outer layout.
                o.Add("UpdatedMissionInfos"               , BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); 
                o.Add("IsUserRegistered"                  , deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }

            return o;
        }
    }
}
