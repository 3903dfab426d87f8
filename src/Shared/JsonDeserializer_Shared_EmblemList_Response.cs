/*
 * Converts EmblemList.Response objects to and from MiniJSON dictionaries and strings. It follows
 * the same path as the request converters: string to dictionary for parsing, and dictionary to
 * string for encoding. The keys that switch between short and full mode are all in the trailing
 * block of shared response fields (service path, timings, asset flag, base error, message and
 * mission infos); the emblem-specific fields use their property names in both modes. Nested arrays
 * of rank data, emblem data and mission infos go to the matching DataClass converters with the
 * same isShorten flag, so the whole tree uses one key form.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_EmblemList_Response
    {
        /// <summary>
        /// Returns an empty string, so this response type has no service name attached, unlike the
        /// request converters, which return Request.ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The map covers only the ten shared fields. Its letters reuse those of the request maps
        /// with other meanings: "L" is RequestLatency here but LoginId in a request, and "R" is
        /// ResponseTimeMs here but RequestTimeMs there. A map must therefore only be used with its
        /// own type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var d = new Dictionary<string, string>();
            if (isPropertyToShorten) {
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
            } else {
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

        public static bool ParseJsonObject(string jsonString, out EmblemList.Response deserializedObject, bool isShorten = true)
        {
            // Only a top-level JSON object gives a dictionary; arrays, scalars or text that does
            // not parse give null, and the caller then gets a default Response with false.
            var d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0) {
                deserializedObject = new EmblemList.Response();
                return false;
            } else {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        public static bool ParseJsonObject(IDictionary d, out EmblemList.Response deserializedObject, bool isShorten = true)
        {
            // Starts from a new Response and overwrites every field from d, and always returns
            // true once it has a dictionary.
            deserializedObject = new EmblemList.Response();

            // ==========
            // ErrorCode
            // ==========
            if (isShorten){
                // Both branches use the key "ErrorCode", and the same holds for every
                // emblem-specific field down to SeasonId; only the block after SeasonId differs by
                // mode.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<EmblemList.ErrorCode>(d, "ErrorCode");
            }else{
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<EmblemList.ErrorCode>(d, "ErrorCode");
            }

            // ==========
            // CurrentEmblemIndex
            // ==========
            if (isShorten){
                deserializedObject.CurrentEmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "CurrentEmblemIndex");
            }else{
                deserializedObject.CurrentEmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "CurrentEmblemIndex");
            }

            // ==========
            // MyEmblemIndices
            // ==========
            if (isShorten){
                // MyEmblemIndices is read as an array of ints, and the conversion of each element
                // is left to BaseJsonDeserializer.ParseArray.
                deserializedObject.MyEmblemIndices = BaseJsonDeserializer.ParseArray<int>(d, "MyEmblemIndices");
            }else{
                deserializedObject.MyEmblemIndices = BaseJsonDeserializer.ParseArray<int>(d, "MyEmblemIndices");
            }

            // ==========
            // RankDatas
            // ==========
            if (isShorten){
                // Each element object is parsed by the UserEmblemRankData converter, and isShorten
                // is passed through so that nested keys follow the same form as this object.
                deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.UserEmblemRankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_UserEmblemRankData.ParseJsonObject);
            }else{
                deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.UserEmblemRankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_UserEmblemRankData.ParseJsonObject);
            }

            // ==========
            // EmblemDatas
            // ==========
            if (isShorten){
                // Emblem entries are parsed the same way, through the EmblemData converter with
                // the same isShorten.
                deserializedObject.EmblemDatas = BaseJsonDeserializer.ParseArray<DataClass.EmblemData>(d, "EmblemDatas", isShorten, JsonDeserializer_Shared_DataClass_EmblemData.ParseJsonObject);
            }else{
                deserializedObject.EmblemDatas = BaseJsonDeserializer.ParseArray<DataClass.EmblemData>(d, "EmblemDatas", isShorten, JsonDeserializer_Shared_DataClass_EmblemData.ParseJsonObject);
            }

            // ==========
            // SeasonId
            // ==========
            if (isShorten){
                deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonId");
            }else{
                deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonId");
            }

            // ==========
            // path to server
            // ==========
            if (isShorten){
                // Short mode reads letter keys for the ten mapped fields. IsUserRegistered keeps
                // its full name in both modes, which matches its absence from
                // GetConvertDictionary.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Mission infos are stored under "M" and are parsed element by element by the
                // UserMissionInfo converter with the same isShorten.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }else{
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(EmblemList.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(EmblemList.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null response encodes to an empty dictionary, which becomes an empty JSON object
            // after serialization.
            if (deserializedObject == null) {
                return d;
            }

            // ==========
            // ErrorCode
            // ==========
            if (isShorten) {
                // Enums are written as their member name through ToString, not as their number, so
                // renaming an enum member changes the encoded text.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            } else {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            }

            // ==========
            // CurrentEmblemIndex
            // ==========
            if (isShorten) {
                // Ints go out as invariant-culture strings, so index 3 becomes "3" rather than a
                // JSON number.
                d.Add("CurrentEmblemIndex", deserializedObject.CurrentEmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                d.Add("CurrentEmblemIndex", deserializedObject.CurrentEmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // ==========
            // MyEmblemIndices
            // ==========
            if (isShorten) {
                // Arrays are converted by BaseJsonDeserializer.EncodeArray. Nested objects use
                // their own EncodeJsonObject with the same isShorten, so the encoded tree uses the
                // keys that ParseJsonObject reads back.
                d.Add("MyEmblemIndices", BaseJsonDeserializer.EncodeArray(deserializedObject.MyEmblemIndices));
            } else {
                d.Add("MyEmblemIndices", BaseJsonDeserializer.EncodeArray(deserializedObject.MyEmblemIndices));
            }

            // ==========
            // RankDatas
            // ==========
            if (isShorten) {
                d.Add("RankDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_UserEmblemRankData.EncodeJsonObject));
            } else {
                d.Add("RankDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_UserEmblemRankData.EncodeJsonObject));
            }

            // ==========
            // EmblemDatas
            // ==========
            if (isShorten) {
                d.Add("EmblemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.EmblemDatas, isShorten, JsonDeserializer_Shared_DataClass_EmblemData.EncodeJsonObject));
            } else {
                d.Add("EmblemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.EmblemDatas, isShorten, JsonDeserializer_Shared_DataClass_EmblemData.EncodeJsonObject));
            }

            // ==========
            // SeasonId
            // ==========
            if (isShorten) {
                d.Add("SeasonId", deserializedObject.SeasonId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                d.Add("SeasonId", deserializedObject.SeasonId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // ==========
            // path to server
            // ==========
            if (isShorten) {
                // Null strings are skipped, so ServicePath, MessageKey and MessageArg may be
                // missing from the output; every other key in this block is always added.
                if (deserializedObject.ServicePath != null) {
                    d.Add("P", deserializedObject.ServicePath);
                }
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset becomes the string "True" or "False".
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // BaseErrorCode is written by name in both modes, under "B" or under
                // "BaseErrorCode".
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    d.Add("A", deserializedObject.MessageArg);
                }
                d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // Each key is added once per branch. Dictionary.Add throws on a repeated key, so a
                // new field needs a key that is not used above.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                // Full-mode keys are the property names, which are the values of
                // GetConvertDictionary(false), and they must stay in step with the reads in
                // ParseJsonObject.
                if (deserializedObject.ServicePath != null) {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }    
}
