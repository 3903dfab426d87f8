/*
 * Converts the AccelEgg request to and from MiniJSON dictionaries and strings, following the same
 * text-to-dictionary-to-object path as the response converter. In shortened mode, RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId use the letters from GetConvertDictionary. ProcessTimeMs
 * and IsUserRegistered keep their full names in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_AccelEgg_Request
    {
        /// <summary>
        /// Returns the static ServiceName member of Shared.AccelEgg.Request.
        /// </summary>
        public static string GetServiceName()
        {
            string serviceName = Shared.AccelEgg.Request.ServiceName;;
            return serviceName;
        }

        /// <summary>
        /// Builds a four-entry table for this request. Here "L" means LoginId and "R" means
        /// RequestTimeMs, so it must not be merged with tables from other types. ProcessTimeMs is
        /// not listed, which matches its full-name key in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            
            if (isPropertyToShorten) {
                convertDictionary.Add("RequestTimeMs","R");
                convertDictionary.Add("VersionTimeMs","V");
                convertDictionary.Add("LoginId","L");
                convertDictionary.Add("SessionId","S");
                
            } else {
                convertDictionary.Add("R","RequestTimeMs");
                convertDictionary.Add("V","VersionTimeMs");
                convertDictionary.Add("L","LoginId");
                convertDictionary.Add("S","SessionId");
                
            }

            return convertDictionary;
        }

        /// <summary>
        /// Follows the same rule as the response overload: it returns false and a default request
        /// when the text is not a non-empty JSON object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.AccelEgg.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.AccelEgg.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Reads all six properties and always returns true; missing-key handling is left to
        /// BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.AccelEgg.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.AccelEgg.Request();
            if (isShorten) {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                // ProcessTimeMs is read by its full name even in shortened mode, because
                // EncodeJsonObject writes it that way.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            } else {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.AccelEgg.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null input gives an empty dictionary. Numbers and the boolean become invariant-culture
        /// strings, e.g. a RequestTimeMs of 1500 is written as "R": "1500" when shortened and as
        /// "RequestTimeMs": "1500" otherwise.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.AccelEgg.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> encodedObject = new Dictionary<string, object>();
            if (deserializedObject == null) {
                return encodedObject;
            }

            if (isShorten) {
                encodedObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // LoginId and SessionId are added only when non-null, so a request without them is
                // encoded with no "L" or "S" key.
                if (deserializedObject.LoginId != null) {
                    encodedObject.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    encodedObject.Add("S", deserializedObject.SessionId);
                }
                encodedObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            } else {
                encodedObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                encodedObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    encodedObject.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    encodedObject.Add("SessionId", deserializedObject.SessionId);
                }
                // IsUserRegistered is written under its full name in both branches, matching how
                // ParseJsonObject reads it.
                encodedObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
             return encodedObject;
        }
    }
}
