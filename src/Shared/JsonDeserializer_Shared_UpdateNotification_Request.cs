/*
 * Converts an UpdateNotification request between its object form and MiniJSON dictionaries or
 * text, with short or full keys chosen by isShorten. Parsing runs string to dictionary to object,
 * and encoding runs the reverse, with the string methods wrapping the dictionary ones. Only
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId get one-letter keys. The device fields
 * DeviceType, DeviceToken and DeviceId, plus ProcessTimeMs and IsUserRegistered, keep full names
 * in both modes.
 */
namespace Shared {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;

    public static class JsonDeserializer_Shared_UpdateNotification_Request {

        /// <summary>
        /// Returns the request type's ServiceName, unlike the response converter, which returns an
        /// empty string.
        /// </summary>
        public static string GetServiceName() {
            return UpdateNotification.Request.ServiceName;
        }
        /// <summary>
        /// Uses the same four pairs as the Logout request map. The three device fields are absent
        /// because their keys never change.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(Boolean isPropertyToShorten = true) {
            var result = new Dictionary<string, string>();
            if(isPropertyToShorten) {
                result.Add("RequestTimeMs", "R");
                result.Add("VersionTimeMs", "V");
                result.Add("LoginId", "L");
                result.Add("SessionId", "S");
            }
            else {
                // Reverse direction, mapping short keys back to full names. Add would throw if two
                // entries shared a key.
                result.Add("R", "RequestTimeMs");
                result.Add("V", "VersionTimeMs");
                result.Add("L", "LoginId");
                result.Add("S", "SessionId");
            }
            return result;
        }

        //网络数据 解析方法
        public static Boolean ParseJsonObject(String jsonString, out UpdateNotification.Request deserializedObject, Boolean isShorten = true) {

            // A JSON array or scalar fails the as cast, so temp is null and is handled below.
            var temp = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Null or empty input returns false with a new, unfilled request, so the out value is
            // never null.
            if(temp == null || temp.Count == 0) {
                deserializedObject = new UpdateNotification.Request();
                return false;
	        }
            else {
                return ParseJsonObject(temp, out deserializedObject, isShorten);
            }
        }




        public static Boolean ParseJsonObject(IDictionary d, out UpdateNotification.Request deserializedObject, Boolean isShorten = true) {

            // After this point the method returns true whatever keys the dictionary holds.
            // ParseValue decides the result for keys that are absent.
            deserializedObject = new UpdateNotification.Request();

            if(isShorten) {
                // Device fields are read under full names in both branches, so these three lines
                // are the same in each.
                deserializedObject.DeviceType = BaseJsonDeserializer.ParseValue<String>(d, "DeviceType");
                deserializedObject.DeviceToken = BaseJsonDeserializer.ParseValue<String>(d, "DeviceToken");
                deserializedObject.DeviceId = BaseJsonDeserializer.ParseValue<String>(d, "DeviceId");
                // In short mode the timing and login fields use their one-letter keys, with "R",
                // "V", "L" and "S" matching the convert map.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.DeviceType = BaseJsonDeserializer.ParseValue<String>(d, "DeviceType");
                deserializedObject.DeviceToken = BaseJsonDeserializer.ParseValue<String>(d, "DeviceToken");
                deserializedObject.DeviceId = BaseJsonDeserializer.ParseValue<String>(d, "DeviceId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }


        public static String EncodeJsonString(UpdateNotification.Request deserializedObject, Boolean isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(UpdateNotification.Request deserializedObject, Boolean isShorten = true) {

            var jsonObject = new Dictionary<string, object>();
            // A null request encodes to an empty dictionary and then to an empty object, which
            // ParseJsonObject(string) would turn into false.
            if(deserializedObject == null) return jsonObject;

            if(isShorten) {
                // Each device string is written only when non-null, so an unset token leaves no
                // DeviceToken key at all.
                if(deserializedObject.DeviceType != null) jsonObject.Add("DeviceType", deserializedObject.DeviceType);

                if(deserializedObject.DeviceToken != null) jsonObject.Add("DeviceToken", deserializedObject.DeviceToken);

                if(deserializedObject.DeviceId != null) jsonObject.Add("DeviceId", deserializedObject.DeviceId);

                // Longs become invariant-culture strings, so 1500 is written as "1500", not as a
                // JSON number.
                jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if(deserializedObject.LoginId != null) jsonObject.Add("L", deserializedObject.LoginId);

                if(deserializedObject.SessionId != null) jsonObject.Add("S", deserializedObject.SessionId);

                // Boolean.ToString writes "True" or "False" as text.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }
            else {
                // Full-name branch. It matches the short branch except for the four renamed keys.
                if(deserializedObject.DeviceType != null) jsonObject.Add("DeviceType", deserializedObject.DeviceType);

                if(deserializedObject.DeviceToken != null) jsonObject.Add("DeviceToken", deserializedObject.DeviceToken);

                if(deserializedObject.DeviceId != null) jsonObject.Add("DeviceId", deserializedObject.DeviceId);

                jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if(deserializedObject.LoginId != null) jsonObject.Add("LoginId", deserializedObject.LoginId);

                if(deserializedObject.SessionId != null) jsonObject.Add("SessionId", deserializedObject.SessionId);

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }

            // The caller receives a new dictionary on every call.
            return jsonObject;
        }

    }

}
