/*
 * Converts a Logout request between its object form and MiniJSON dictionaries or text, using
 * either one-letter keys or full property names as the isShorten flag chooses. Parsing runs string
 * to dictionary to object, and encoding runs object to dictionary to string, so each string method
 * only wraps its dictionary counterpart. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId
 * get short keys. ProcessTimeMs and IsUserRegistered keep their full names in both modes.
 */
namespace Shared {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;

    public static class JsonDeserializer_Shared_Logout_Request {

        public static string GetServiceName() {
            return Logout.Request.ServiceName;
        }
        /// <summary>
        /// Returns the key map for one direction: full name to short key when isPropertyToShorten
        /// is true, and short key back to full name otherwise. Fields missing here, such as
        /// ProcessTimeMs, use the same key in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(Boolean isPropertyToShorten = true) {
            var result = new Dictionary<string, string>();
            if(isPropertyToShorten) {
                // Dictionary.Add throws on a repeated key, so any new entry needs a short key not
                // already used in this map.
                result.Add("RequestTimeMs", "R");
                result.Add("VersionTimeMs", "V");
                result.Add("LoginId", "L");
                result.Add("SessionId", "S");
            }
            else {
                result.Add("R", "RequestTimeMs");
                result.Add("V", "VersionTimeMs");
                result.Add("L", "LoginId");
                result.Add("S", "SessionId");
            }
            return result;
        }

        //网络数据 解析方法
        public static Boolean ParseJsonObject(String jsonString, out Logout.Request deserializedObject, Boolean isShorten = true) {

            // A JSON array or scalar fails the as cast, which leaves temp null.
            var temp = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            // Both null and empty objects return false with a fresh, unfilled request, so the out
            // value is never null. For example, a null request encodes to an empty object, and
            // parsing that text ends here.
            if(temp == null || temp.Count == 0) {
                deserializedObject = new Logout.Request();
                return false;
	        }
            else {
                return ParseJsonObject(temp, out deserializedObject, isShorten);
            }
        }




        public static Boolean ParseJsonObject(IDictionary d, out Logout.Request deserializedObject, Boolean isShorten = true) {

            // There is no false path after this point: the method returns true once every field
            // has been read, even if the dictionary lacks all the expected keys. ParseValue
            // decides what a missing key yields.
            deserializedObject = new Logout.Request();

            if(isShorten) {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                // ProcessTimeMs and IsUserRegistered are read under their full names even in short
                // mode, which matches their absence from the convert map.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            return true;
        }


        public static String EncodeJsonString(Logout.Request deserializedObject, Boolean isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Logout.Request deserializedObject, Boolean isShorten = true) {

            var jsonObject = new Dictionary<string, object>();
            // A null request yields an empty dictionary rather than an exception.
            if(deserializedObject == null) return jsonObject;

            if(isShorten) {
                // Numbers are stored as invariant-culture strings, not JSON numbers, so 1500
                // becomes "1500" with no group separator whatever the current culture is.
                jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                // A null string is left out instead of written as null, so a later parse finds no
                // L key.
                if(deserializedObject.LoginId != null) jsonObject.Add("L", deserializedObject.LoginId);

                if(deserializedObject.SessionId != null) jsonObject.Add("S", deserializedObject.SessionId);

                // Boolean.ToString writes "True" or "False" as a string value.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }
            else {
                // Long mode writes the same six values under full names, with the same null skips
                // and string forms.
                jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if(deserializedObject.LoginId != null) jsonObject.Add("LoginId", deserializedObject.LoginId);

                if(deserializedObject.SessionId != null) jsonObject.Add("SessionId", deserializedObject.SessionId);

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString());

            }

            return jsonObject;
        }

    }

}
