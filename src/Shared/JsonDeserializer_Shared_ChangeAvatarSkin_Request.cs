/*
 * Converts a skin-change Request that carries SkinIndex plus session fields between MiniJSON text,
 * dictionary form and the typed object. Text parsing deserializes with MiniJSON and delegates to
 * the dictionary overload, and text encoding serializes the dictionary that EncodeJsonObject
 * builds. The isShorten flag selects one-letter keys for RequestTimeMs, VersionTimeMs, LoginId and
 * SessionId, and both sides must use the same flag. SkinIndex, ProcessTimeMs and IsUserRegistered
 * are written and read under their full names in either mode.
 */
using Shared.ChangeAvatarSkin;
using Shared.BaseSocketItem;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;


namespace Shared
{
    public static class JsonDeserializer_Shared_ChangeAvatarSkin_Request
    {
        /// @brief 이 데이터 구조와 매칭 되는 서비스명을 반환한다.
        public static string GetServiceName()
        {
            return Request.ServiceName;
        }

        /// @brief 축약 옵션을 이용해 속성이름을 교체하는 Dictionary를 반환한다.
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> keyDic = new Dictionary<string, string>();
            // True maps full name to letter ("SessionId" -> "S"), and false maps the reverse ("S"
            // -> "SessionId"), matching the keys the parser and encoder pick.
            if( isPropertyToShorten == true ) {
                keyDic.Add("RequestTimeMs", "R");
                keyDic.Add("VersionTimeMs", "V");
                keyDic.Add("LoginId", "L");
                keyDic.Add("SessionId", "S");
            }
            else {
                keyDic.Add("R", "RequestTimeMs");
                keyDic.Add("V", "VersionTimeMs");
                keyDic.Add("L", "LoginId");
                keyDic.Add("S", "SessionId");
            }
            return keyDic;
        }

        /// @brief Json 형태의 문자열을 데이터 객체에 대입한다.
        public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
        {
            // A result that is not a JSON object makes the cast null. Null or an empty object
            // returns false while still assigning a default Request to the out parameter.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if( d == null || d.Count == 0 ) {
                deserializedObject = new Request();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// @brief Mini.Json으로 파싱된 딕셔너리를 데이터 인스턴스에 대입합니다.
        public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
            // No key is required: the method returns true even for a dictionary holding none of
            // these keys, leaving each field to ParseValue's result for an absent key. For
            // example, {"S":"abc"} read with isShorten false looks for "SessionId", so "abc" is
            // not picked up.
            deserializedObject = new Request();
            if( isShorten == true ) {
                deserializedObject.SkinIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkinIndex");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.SkinIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkinIndex");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// @brief 객체의 데이터를 Encode한 Json 문자열을 반환한다.
        public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// @brief 객체의 데이터를 Encode한 Dictionary를 반환한다.
        public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // Null input gives an empty dictionary, which serializes to "{}" and fails the string
            // parser's Count check.
            if( deserializedObject == null ) {
                return d;
            }
            if( isShorten == true ) {
                // Values are invariant-culture strings, so SkinIndex 7 is written as "7" and
                // IsUserRegistered false as "False", regardless of the current culture.
                d.Add("SkinIndex", deserializedObject.SkinIndex.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // LoginId and SessionId are skipped when null, so the JSON has no "L" or "S" key
                // instead of a null value.
                if( deserializedObject.LoginId != null ) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if( deserializedObject.SessionId != null ) {
                    d.Add("S", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else {
                d.Add("SkinIndex", deserializedObject.SkinIndex.ToString(CultureInfo.InvariantCulture));
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.LoginId != null ) {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if( deserializedObject.SessionId != null ) {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
