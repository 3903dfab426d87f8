/*
 * Converts an avatar-change Response between MiniJSON text, dictionary form and the typed object,
 * using one-letter keys for most fields when isShorten is true and full property names otherwise.
 * ParseJsonObject(string) deserializes the text and delegates to the dictionary overload, and
 * EncodeJsonString serializes what EncodeJsonObject builds. The nested UpdatedMissionInfos list is
 * handed element by element to the UserMissionInfo converter with the same isShorten flag, so the
 * whole tree uses one key mode. The short letters mean different fields here than in the request
 * maps, so each message type needs its own key map.
 */
using Shared.AvatarChange;
using Shared.BaseSocketItem;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;


namespace Shared
{
    public static class JsonDeserializer_Shared_AvatarChange_Response
    {
        /// @brief 이 데이터 구조와 매칭 되는 서비스명을 반환한다.
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// @brief 축약 옵션을 이용해 속성이름을 교체하는 Dictionary를 반환한다.
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> keyDic = new Dictionary<string, string>();
            // Ten fields are renamed, while ErrorCode, AvatarIndex and IsUserRegistered keep their
            // full names in both modes. The letters are local to this message: "L" is
            // RequestLatency and "R" is ResponseTimeMs here. The request's map, where "L" is
            // LoginId, therefore cannot be used to expand a response.
            if( isPropertyToShorten == true ) {
                keyDic.Add("ServicePath", "P");
                keyDic.Add("RequestLatency", "L");
                keyDic.Add("ProcessDelayMs", "D");
                keyDic.Add("ProcessTimeMs", "T");
                keyDic.Add("ResponseTimeMs", "R");
                keyDic.Add("NeedUpdateAsset", "U");
                keyDic.Add("BaseErrorCode", "B");
                keyDic.Add("MessageKey", "K");
                keyDic.Add("MessageArg", "A");
                keyDic.Add("UpdatedMissionInfos", "M");
            }
            else {
                keyDic.Add("P", "ServicePath");
                keyDic.Add("L", "RequestLatency");
                keyDic.Add("D", "ProcessDelayMs");
                keyDic.Add("T", "ProcessTimeMs");
                keyDic.Add("R", "ResponseTimeMs");
                keyDic.Add("U", "NeedUpdateAsset");
                keyDic.Add("B", "BaseErrorCode");
                keyDic.Add("K", "MessageKey");
                keyDic.Add("A", "MessageArg");
                keyDic.Add("M", "UpdatedMissionInfos");
            }
            return keyDic;
        }

        /// @brief Json 형태의 문자열을 데이터 객체에 대입한다.
        public static bool ParseJsonObject(string jsonString, out Response deserializedObject, bool isShorten = true)
        {
            // Anything that does not decode to a non-empty JSON object, such as an array or "{}",
            // yields false and a default Response. The out value is therefore always assigned, and
            // callers test the returned bool.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if( d == null || d.Count == 0 ) {
                deserializedObject = new Response();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// @brief Mini.Json으로 파싱된 딕셔너리를 데이터 인스턴스에 대입합니다.
        public static bool ParseJsonObject(IDictionary d, out Response deserializedObject, bool isShorten = true)
        {
            // Always returns true once given a dictionary. Absent keys are not detected here, and
            // each field takes whatever the BaseJsonDeserializer helper returns for a missing key.
            deserializedObject = new Response();
            if( isShorten == true ) {
                // ErrorCode is read under its full name even in short mode, unlike BaseErrorCode,
                // which uses "B"; the two enums come from separate keys.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Passing isShorten through makes each array element be read with the same key
                // mode as the outer object; the UserMissionInfo parser delegate does the
                // per-element conversion.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // Full-name mode reads the same fields, including the nested mission array, under
                // their property names, and it still passes the flag down to the elements.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// @brief 객체의 데이터를 Encode한 Json 문자열을 반환한다.
        public static string EncodeJsonString(Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// @brief 객체의 데이터를 Encode한 Dictionary를 반환한다.
        public static Dictionary<string, object> EncodeJsonObject(Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null Response gives an empty dictionary, serialized as "{}", which the string
            // parser rejects with false.
            if( deserializedObject == null ) {
                return d;
            }
            if( isShorten == true ) {
                // Enums are written with ToString(), which gives the member name text that
                // ParseEnum reads back from the same key. Numbers and bools use the invariant
                // culture, e.g. RequestLatency 1500 becomes "1500" and NeedUpdateAsset true
                // becomes "True" regardless of the thread culture.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
                // The nullable strings ServicePath, MessageKey and MessageArg are omitted when
                // null rather than written as JSON null.
                if( deserializedObject.ServicePath != null ) {
                    d.Add("P", deserializedObject.ServicePath);
                }
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if( deserializedObject.MessageKey != null ) {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if( deserializedObject.MessageArg != null ) {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // The "M" key is always added. EncodeArray receives the list and the
                // UserMissionInfo encoder together with isShorten, so nested objects are written
                // with keys that match the outer mode.
                d.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.ServicePath != null ) {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if( deserializedObject.MessageKey != null ) {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if( deserializedObject.MessageArg != null ) {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
