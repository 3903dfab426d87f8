/*
 * Converts an avatar-change Request between MiniJSON text, MiniJSON's dictionary form and the
 * typed object, using either shortened or full-name keys. The string parser deserializes the text
 * and hands the dictionary to the dictionary parser. The string encoder serializes the dictionary
 * that EncodeJsonObject builds. Both directions choose keys by the same isShorten flag, so a
 * payload must be read with the flag it was written with. GetConvertDictionary lists only the
 * renamed keys; any other field keeps its full name in both modes.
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
    public static class JsonDeserializer_Shared_AvatarChange_Request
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
            // With true the map goes from full name to short key, e.g. "LoginId" -> "L"; with
            // false it is the inverse, "L" -> "LoginId". AvatarIndex, ProcessTimeMs and
            // IsUserRegistered are absent because the parser and encoder use those names unchanged
            // in both modes.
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
            // The cast yields null when the text does not decode to a JSON object, for example an
            // array. Together with the Count check, both that case and "{}" return false with a
            // default Request, so the out parameter is always assigned.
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
            // Returns true without checking which keys exist, so a missing key leaves the field at
            // whatever ParseValue returns for it. Reading a full-name payload in short mode, e.g.
            // {"RequestTimeMs":"1500"} with isShorten true, looks up "R" instead and does not pick
            // up 1500.
            deserializedObject = new Request();
            if( isShorten == true ) {
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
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
            // A null object encodes as an empty dictionary, which EncodeJsonString turns into
            // "{}"; feeding that back to ParseJsonObject(string) returns false.
            if( deserializedObject == null ) {
                return d;
            }
            if( isShorten == true ) {
                // Numbers and the bool are stored as invariant-culture strings, so the JSON
                // carries quoted text that does not depend on the thread culture: AvatarIndex 3
                // becomes "3" and IsUserRegistered true becomes "True".
                d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as JSON null, so a null LoginId
                // produces no "L" key at all.
                if( deserializedObject.LoginId != null ) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if( deserializedObject.SessionId != null ) {
                    d.Add("S", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else {
                d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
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
