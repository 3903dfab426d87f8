/*
 * Converts a reward box list response to and from MiniJSON dictionaries and strings. It supports a
 * compact form, where the common response fields use one-letter keys, and a long form that uses
 * full property names. Parsing turns a JSON string into an IDictionary and hands it to the
 * dictionary overload. Encoding builds a Dictionary<string, object> first and then serializes it.
 * Nested reward box and mission entries go through their own converters with the same isShorten
 * flag, so the whole payload uses one key style, and the style used to encode must match the one
 * used to parse.
 */
namespace Shared {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

    using Shared.DataClass;


    public static class JsonDeserializer_Shared_RewardBoxList_Response
    {
        /// <summary>
        /// Returns an empty string instead of a service name, unlike the request converter, which
        /// reads one from its request type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Builds a new map on each call: keyed by full name when isPropertyToShorten is true
        /// ("ServicePath" to "P"), keyed by letter when false ("P" to "ServicePath"). Only the
        /// common response fields appear; ErrorCode, RewardBoxDatas and IsUserRegistered are absent
        /// because they keep their full names in both forms.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
                dic.Add("ServicePath", "P");
                dic.Add("RequestLatency", "L");
                dic.Add("ProcessDelayMs", "D");
                dic.Add("ProcessTimeMs", "T");
                dic.Add("ResponseTimeMs", "R");
                dic.Add("NeedUpdateAsset", "U");
                dic.Add("BaseErrorCode", "B");
                dic.Add("MessageKey", "K");
                dic.Add("MessageArg", "A");
                dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dic.Add("P", "ServicePath");
                dic.Add("L", "RequestLatency");
                dic.Add("D", "ProcessDelayMs");
                dic.Add("T", "ProcessTimeMs");
                dic.Add("R", "ResponseTimeMs");
                dic.Add("U", "NeedUpdateAsset");
                dic.Add("B", "BaseErrorCode");
                dic.Add("K", "MessageKey");
                dic.Add("A", "MessageArg");
                dic.Add("M", "UpdatedMissionInfos");
            }
            
            return dic;
        }

        /// <summary>
        /// Returns false when the text does not deserialize to a dictionary, as with "[]", or
        /// yields an empty one, as with "{}". The out value is then a new default Response rather
        /// than null, so callers can read it without a null check.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxList.Response deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.RewardBoxList.Response();

                return false;
            }

            // Any non-empty dictionary goes on to the overload below, whose result is always true.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response from an already decoded dictionary and returns true without
        /// checking which keys were present, so a missing or misnamed key is left to
        /// BaseJsonDeserializer and does not turn the result false.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxList.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RewardBoxList.Response();
            
            if (isShorten)
            {
                // ErrorCode and RewardBoxDatas are read under their full names in both branches;
                // only the fields listed in GetConvertDictionary switch to letters.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxList.ErrorCode>(d, "ErrorCode");
                // isShorten is passed on so each nested reward box entry is parsed with the same
                // key style as this response.
                deserializedObject.RewardBoxDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardBoxData>(d, "RewardBoxDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardBoxData.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);

                // IsUserRegistered is also read by its full name in both branches, so a compact
                // payload still carries the key "IsUserRegistered".
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxList.ErrorCode>(d, "ErrorCode");
                deserializedObject.RewardBoxDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardBoxData>(d, "RewardBoxDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardBoxData.ParseJsonObject);
                // Long form reads the same fields by the full names that GetConvertDictionary maps
                // back from the letters.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);

                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            
            return true;
        }

        public static string EncodeJsonString(Shared.RewardBoxList.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxList.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            
            // A null response gives an empty dictionary rather than an exception, and
            // EncodeJsonString then serializes that empty dictionary.
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // Enums are written by name via ToString, so the stored text is the member
                // identifier rather than its number.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dic.Add("RewardBoxDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RewardBoxData>(deserializedObject.RewardBoxDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardBoxData.EncodeJsonObject));

                // Null strings are skipped, so their keys are absent from the output instead of
                // holding null; the arrays below are added whatever their content.
                if (deserializedObject.ServicePath != null)
                {
                    dic.Add("P", deserializedObject.ServicePath);
                }
                // Numbers are written as invariant-culture strings, so a RequestLatency of 1234
                // becomes "1234" in any locale, and bools become "True" or "False". A round trip
                // therefore relies on ParseValue reading these back from text.
                dic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dic.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dic.Add("A", deserializedObject.MessageArg);
                }
                // Mission entries are encoded by their own converter with the same isShorten flag,
                // keeping nested keys in step with the outer ones.
                dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long form mirrors the compact branch field for field and differs only in key
                // names, so a change to one branch needs the same change in the other and in the
                // parse method.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dic.Add("RewardBoxDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RewardBoxData>(deserializedObject.RewardBoxDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardBoxData.EncodeJsonObject));

                if (deserializedObject.ServicePath != null)
                {
                    dic.Add("ServicePath", deserializedObject.ServicePath);
                }
                dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dic.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dic.Add("MessageArg", deserializedObject.MessageArg);
                }
                dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return dic;
        }
    }
}
