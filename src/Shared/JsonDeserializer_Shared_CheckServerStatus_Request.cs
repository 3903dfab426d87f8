/*
 * Converts a CheckServerStatus.Request to and from MiniJSON dictionaries and JSON text, using
 * one-letter keys or full property names as chosen by isShorten. Text parsing goes through
 * Json.Deserialize and then the IDictionary overload; encoding builds a dictionary that
 * Json.Serialize turns into text. The one-letter keys here mean something different from those of
 * the response converters: "R" is RequestTimeMs and "L" is LoginId. A dictionary must therefore be
 * read with the converter for its own type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using System.Globalization;

namespace Shared
{
    using MiniJSON;

    public static class JsonDeserializer_Shared_CheckServerStatus_Request
    {
        public static string GetServiceName()
        {
            // Returns the service name constant declared on the request type, whereas the response
            // converter returns an empty string.
            return CheckServerStatus.Request.ServiceName;
        }

        /// <summary>
        /// Maps only four properties. ProcessTimeMs and IsUserRegistered are absent, and the parse
        /// and encode methods keep those two names unchanged in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                dict.Add("RequestTimeMs", "R");
                dict.Add("VersionTimeMs", "V");
                dict.Add("LoginId", "L");
                dict.Add("SessionId", "S");
            }
            else
            {
                dict.Add("R", "RequestTimeMs");
                dict.Add("V", "VersionTimeMs");
                dict.Add("L", "LoginId");
                dict.Add("S", "SessionId");
            }

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out CheckServerStatus.Request deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // A null result, a non-object value or an empty object all give a default Request and
            // false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new CheckServerStatus.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true once called; missing keys are left to
        /// BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out CheckServerStatus.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new CheckServerStatus.Request();

            if (isShorten)
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                // ProcessTimeMs has no short key, so the same name is read in both branches.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(CheckServerStatus.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(CheckServerStatus.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            // A null request yields an empty dictionary instead of throwing.
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Int64 values are written as invariant-culture strings, so RequestTimeMs 1500
                // becomes "R": "1500" with no group separators.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // A null LoginId or SessionId leaves its key out instead of writing null.
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                // IsUserRegistered is written as "True" or "False" under its full name in both
                // branches.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Same fields and order as the shortened branch but with full names; a field added
                // here needs the same change there and in both parse branches.
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
