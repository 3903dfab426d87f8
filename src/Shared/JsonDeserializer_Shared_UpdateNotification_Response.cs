/*
 * Converts an UpdateNotification response between its object form and MiniJSON dictionaries or
 * text, with one-letter or full keys chosen by isShorten. The string methods wrap MiniJSON around
 * the dictionary methods, which do the per-field reads and writes. Its key layout and convert map
 * are the same as the Logout response. Only the ErrorCode enum type differs, here
 * UpdateNotification.ErrorCode. UpdatedMissionInfos is passed element by element to the
 * UserMissionInfo converter through ParseArray and EncodeArray, with isShorten handed down.
 * ErrorCode and IsUserRegistered never take short keys.
 */
namespace Shared {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;

    public static class JsonDeserializer_Shared_UpdateNotification_Response {

        public static string GetServiceName() {
            // Returns an empty string, while the matching request converter returns the request's
            // ServiceName.
            return String.Empty;
        }
        /// <summary>
        /// Maps the ten short-keyed fields one way or the other depending on isPropertyToShorten.
        /// The letters mean something else in the request maps, for example "R" is ResponseTimeMs
        /// here but RequestTimeMs there.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(Boolean isPropertyToShorten = true) {
            var result = new Dictionary<string, string>();
            if(isPropertyToShorten) {
                result.Add("ServicePath", "P");
                result.Add("RequestLatency", "L");
                result.Add("ProcessDelayMs", "D");
                result.Add("ProcessTimeMs", "T");
                result.Add("ResponseTimeMs", "R");
                result.Add("NeedUpdateAsset", "U");
                result.Add("BaseErrorCode", "B");
                result.Add("MessageKey", "K");
                result.Add("MessageArg", "A");
                result.Add("UpdatedMissionInfos", "M");
            }
            else {
                result.Add("P", "ServicePath");
                result.Add("L", "RequestLatency");
                result.Add("D", "ProcessDelayMs");
                result.Add("T", "ProcessTimeMs");
                result.Add("R", "ResponseTimeMs");
                result.Add("U", "NeedUpdateAsset");
                result.Add("B", "BaseErrorCode");
                result.Add("K", "MessageKey");
                result.Add("A", "MessageArg");
                // "M" covers only the outer list key. Keys within each mission info are set by the
                // UserMissionInfo converter.
                result.Add("M", "UpdatedMissionInfos");
            }
            return result;
        }

        //网络数据 解析方法
        public static Boolean ParseJsonObject(String jsonString, out UpdateNotification.Response deserializedObject, Boolean isShorten = true) {

            // Any non-object result of Deserialize fails the as cast and leaves temp null.
            var temp = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty objects give false and a fresh, unfilled response, so the out value is
            // still usable.
            if(temp == null || temp.Count == 0) {
                deserializedObject = new UpdateNotification.Response();
                return false;
	        }
            else {
                return ParseJsonObject(temp, out deserializedObject, isShorten);
            }
        }




        public static Boolean ParseJsonObject(IDictionary d, out UpdateNotification.Response deserializedObject, Boolean isShorten = true) {

            // No path after this returns false. Absent keys get whatever the BaseJsonDeserializer
            // helpers return.
            deserializedObject = new UpdateNotification.Response();

            if(isShorten) {
                // ErrorCode keeps its full key in short mode as well, and is parsed into this
                // service's own ErrorCode enum.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<UpdateNotification.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                // BaseErrorCode is parsed into the shared BaseSocketItem enum, unlike ErrorCode
                // above.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // Each list element goes through the UserMissionInfo ParseJsonObject with the same
                // isShorten value, so outer and inner key styles match.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<UpdateNotification.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
                // With isShorten false, the nested elements are read by full names too.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }


        public static String EncodeJsonString(UpdateNotification.Response deserializedObject, Boolean isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(UpdateNotification.Response deserializedObject, Boolean isShorten = true) {

            var jsonObject = new Dictionary<string, object>();
            // A null response gives an empty dictionary, which serializes to an empty object that
            // the string parser would reject.
            if(deserializedObject == null) return jsonObject;

            if(isShorten) {
                // Enum ToString writes the member name, or the numeric value when that value has
                // no named member.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if(deserializedObject.ServicePath != null) jsonObject.Add("P", deserializedObject.ServicePath);

                // Longs are written as invariant-culture strings, so a delay of 30 becomes "30".
                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

                // The bool is stored as the string "True" or "False".
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString());

                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());

                // MessageKey and MessageArg are omitted when null, so their keys appear only when
                // set.
                if(deserializedObject.MessageKey != null) jsonObject.Add("K", deserializedObject.MessageKey);

                if(deserializedObject.MessageArg != null) jsonObject.Add("A", deserializedObject.MessageArg);

                // M is added whatever EncodeArray returns, unlike the null-skipped strings.
                // Elements are encoded by the UserMissionInfo EncodeJsonObject with the same
                // isShorten.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }
            else {
                // Full-name branch with the same null skips and string forms as the short branch.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if(deserializedObject.ServicePath != null) jsonObject.Add("ServicePath", deserializedObject.ServicePath);

                jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString());

                jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

                if(deserializedObject.MessageKey != null) jsonObject.Add("MessageKey", deserializedObject.MessageKey);

                if(deserializedObject.MessageArg != null) jsonObject.Add("MessageArg", deserializedObject.MessageArg);

                // Since isShorten is false, the nested mission infos are encoded with full names
                // as well.
                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }

            return jsonObject;
        }

    }

}
