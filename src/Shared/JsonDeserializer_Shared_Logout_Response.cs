/*
 * Converts a Logout response between its object form and MiniJSON dictionaries or text, using
 * one-letter or full keys as isShorten chooses. The dictionary methods do the field work, and the
 * string methods wrap them with MiniJSON Deserialize or Serialize. UpdatedMissionInfos is a nested
 * list. ParseArray and EncodeArray pass each of its elements through the UserMissionInfo
 * converter, handing down the same isShorten flag. ErrorCode and IsUserRegistered keep their full
 * names in both modes. Short keys reuse the request letters with other meanings, for example "L"
 * is RequestLatency here but LoginId in a request, so each map applies only to its own message
 * type.
 */
namespace Shared {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;

    public static class JsonDeserializer_Shared_Logout_Response {

        /// <summary>
        /// Returns an empty string, whereas the request converter returns the request's
        /// ServiceName.
        /// </summary>
        public static string GetServiceName() {
            return String.Empty;
        }
        /// <summary>
        /// Maps the ten short-keyed fields in the direction that isPropertyToShorten picks.
        /// ErrorCode and IsUserRegistered are left out because they never change key.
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
                // "M" renames only the outer list key. The keys inside each mission info come from
                // the UserMissionInfo converter.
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
                result.Add("M", "UpdatedMissionInfos");
            }
            return result;
        }

        //网络数据 解析方法
        public static Boolean ParseJsonObject(String jsonString, out Logout.Response deserializedObject, Boolean isShorten = true) {

            // A non-object payload fails the as cast and leaves temp null.
            var temp = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty input returns false with a new, unfilled response, so callers still
            // receive a non-null object.
            if(temp == null || temp.Count == 0) {
                deserializedObject = new Logout.Response();
                return false;
	        }
            else {
                return ParseJsonObject(temp, out deserializedObject, isShorten);
            }
        }




        public static Boolean ParseJsonObject(IDictionary d, out Logout.Response deserializedObject, Boolean isShorten = true) {

            // Returns true once all fields are read, whichever keys are present. Missing keys get
            // whatever the BaseJsonDeserializer helpers return.
            deserializedObject = new Logout.Response();

            if(isShorten) {
                // ErrorCode uses its full key in both branches and is parsed as Logout.ErrorCode,
                // while BaseErrorCode uses the shared BaseSocketItem enum.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Logout.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // ParseArray calls the UserMissionInfo ParseJsonObject for each element and passes
                // isShorten, so nested elements are read in the same key style as the outer
                // object.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else {
                // Long mode reads the same twelve fields under full names. ErrorCode and
                // IsUserRegistered use the keys they have in short mode.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Logout.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
                // Here isShorten is false, so the nested mission infos are also read with full
                // names.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }


        public static String EncodeJsonString(Logout.Response deserializedObject, Boolean isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Logout.Response deserializedObject, Boolean isShorten = true) {

            var jsonObject = new Dictionary<string, object>();
            // A null response becomes an empty dictionary, which serializes to an empty object
            // that the string parser would reject.
            if(deserializedObject == null) return jsonObject;

            if(isShorten) {
                // Enum ToString writes the member name as text, or the number when the value has
                // no named member.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if(deserializedObject.ServicePath != null) jsonObject.Add("P", deserializedObject.ServicePath);

                // Long values are written as invariant-culture strings, so a latency of 250 is
                // stored as "250".
                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

                // The flag is stored as the string "True" or "False".
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString());

                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());

                // Null MessageKey and MessageArg are skipped, so their keys appear only when set.
                if(deserializedObject.MessageKey != null) jsonObject.Add("K", deserializedObject.MessageKey);

                if(deserializedObject.MessageArg != null) jsonObject.Add("A", deserializedObject.MessageArg);

                // The M key is added whatever EncodeArray returns, unlike the string fields above,
                // which are dropped when null. Each element goes through the UserMissionInfo
                // EncodeJsonObject with the same isShorten flag.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }
            else {
                // Full-name branch with the same value forms and null skips as the short branch.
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

                // Nested mission infos are encoded with full names here, since isShorten is false.
                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }

            return jsonObject;
        }

    }

}
