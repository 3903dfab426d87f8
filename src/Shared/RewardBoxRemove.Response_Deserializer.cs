/*
 * Converts the reward-box remove reply between a Shared.RewardBoxRemove.Response and MiniJSON
 * data, with either full or short keys. On the way in, text goes through MiniJSON.Json.Deserialize
 * into an IDictionary, and the dictionary overload of ParseJsonObject reads it field by field
 * through BaseJsonDeserializer. On the way out, EncodeJsonObject builds a Dictionary and
 * EncodeJsonString passes it to MiniJSON.Json.Serialize. Both sides must use the same isShorten
 * value, and nested UserMissionInfo entries go through their own converter with that flag passed
 * down. No state is kept between calls, since each call builds new dictionaries and objects.
 */
namespace Shared {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

    using Shared.DataClass;


    /// <summary>
    /// Converts the reward-box remove reply. It has the same common fields as the list reply but no
    /// RewardBoxDatas.
    /// </summary>
    public static class JsonDeserializer_Shared_RewardBoxRemove_Response
    {
        /// <summary>
        /// The reply has no service name of its own, so this returns an empty string.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// This table must stay in step with the keys used below. Shared fields use the same short
        /// letters as the list reply.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on every call, so a caller can change the returned table
            // without affecting later calls.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            
            // The two branches hold the same ten pairs in opposite directions. For example,
            // "ResponseTimeMs" maps to "R" here and "R" maps back to "ResponseTimeMs" below, so a
            // new field must be added to both branches.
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
                // The table covers only the outer keys. Keys inside each mission entry are renamed
                // by the UserMissionInfo converter, not here.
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
        /// Returns false with an empty Response when the text is not a JSON object or has no keys.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxRemove.Response deserializedObject, bool isShorten = true)
        {
            // The as cast turns any non-object JSON result, such as an array or a bare number,
            // into null, so that input takes the failure branch below.
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            
            if (d == null || d.Count == 0)
            {
                // The out parameter must be assigned before returning, so a blank Response comes
                // back instead of null. Callers should test the return value, not the object.
                deserializedObject = new Shared.RewardBoxRemove.Response();

                return false;
            }

            // Only non-empty objects reach the dictionary overload, so this returns true whenever
            // the text was a non-empty JSON object.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. isShorten must match the sender's key form, or only ErrorCode and
        /// IsUserRegistered will be filled.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxRemove.Response deserializedObject, bool isShorten = true)
        {
            // A fresh Response is created on each call, so nothing from an earlier parse carries
            // over.
            deserializedObject = new Shared.RewardBoxRemove.Response();
            
            if (isShorten)
            {
                // ErrorCode uses the RewardBoxRemove enum, while BaseErrorCode below uses the
                // shared BaseSocketItem enum. The two are read from different keys, "ErrorCode"
                // and "B".
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxRemove.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                // A wire object such as {"L":"35","R":"1700"} fills RequestLatency with 35 and
                // ResponseTimeMs with 1700. This depends on ParseValue accepting the string forms
                // that the encoder writes.
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Mission infos are parsed with the same isShorten, so nested keys follow the
                // outer form.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);

                // IsUserRegistered keeps its full name in both key forms.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // This long-key branch reads the same fields in the same order, and only the key
                // literals differ. They match the reverse table in GetConvertDictionary.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxRemove.ErrorCode>(d, "ErrorCode");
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

        /// <summary>
        /// Serializes the reply using the key form chosen by isShorten.
        /// </summary>
        public static string EncodeJsonString(Shared.RewardBoxRemove.Response deserializedObject, bool isShorten = true)
        {
            // Scalars from EncodeJsonObject are already strings, so MiniJSON writes numbers and
            // bools as JSON strings, for example "L":"35" rather than "L":35.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>
        /// A null reply gives an empty dictionary, which serializes to "{}".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxRemove.Response deserializedObject, bool isShorten = true)
        {
            // Each key is added only once in a branch, so Add never meets a duplicate key.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // ErrorCode is written as the enum member name under the same key in both forms.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // A null ServicePath, MessageKey or MessageArg is left out, so the reader sees the
                // key as absent.
                if (deserializedObject.ServicePath != null)
                {
                    dic.Add("P", deserializedObject.ServicePath);
                }
                // Invariant culture keeps numbers free of locale separators, so 1234 is written
                // "1234" and not "1,234".
                dic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                // ResponseTimeMs goes under "R", the same letter the remove request uses for
                // RequestTimeMs. The letter alone does not tell which message a key belongs to, so
                // the matching converter must be used.
                dic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as "True" or "False" with a capital letter, as
                // bool.ToString produces, and not as the JSON literals true or false.
                dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // BaseErrorCode goes out as its member name, so the reader's ParseEnum has to
                // match names. A value with no named member would be written as its number.
                dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dic.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dic.Add("A", deserializedObject.MessageArg);
                }
                // The mission list is encoded through EncodeArray with the same isShorten, so
                // inner keys follow the outer form. Unlike the strings above, it is added without
                // a null check.
                dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered is written under its full name in both branches, which matches
                // how ParseJsonObject reads it.
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The long-key branch writes the same values in the same order and differs only in
                // the key literals.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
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

            // The returned dictionary is newly built and not cached, so the caller owns it.
            return dic;
        }
    }
}
