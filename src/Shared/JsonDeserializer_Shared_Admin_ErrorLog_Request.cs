/*
 * Converts Shared.Admin.ErrorLog.Request objects to and from MiniJSON dictionaries and JSON text,
 * in one of two key layouts chosen by isShorten. In the shortened layout, four properties use
 * one-letter keys (R, V, L, S), while Date, ProcessTimeMs and IsUserRegistered keep their full
 * names in both layouts. GetConvertDictionary returns exactly that four-entry mapping, in either
 * direction. Parsing goes from the string overload through MiniJSON into the dictionary overload,
 * and encoding goes from EncodeJsonObject into MiniJSON.Json.Serialize, so a round trip only lines
 * up when both sides pass the same isShorten value.
 */
using System;
using System.Collections.Generic;
using Shared.Admin.ErrorLog;

namespace Shared
{
    public static class JsonDeserializer_Shared_Admin_ErrorLog_Request
    {
        /// <summary> Get ServiceName </summary>
        public static string GetServiceName()
        {
            return Shared.Admin.ErrorLog.Request.ServiceName;
        }

        /// <summary> Defines convert dictionary </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A fresh dictionary is built on every call, so a caller can change the result without
            // affecting later calls.
            var convertDictionary = new Dictionary<string, string>();
            // These keys must match the ones used in ParseJsonObject and EncodeJsonObject below,
            // so adding a shortened property means editing all three places. A repeated key here
            // makes Add throw ArgumentException.
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                // This branch is the exact inverse of the one above and maps each short key back
                // to its property, e.g. "R" -> "RequestTimeMs". Both branches must be kept in
                // step.
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary> Get Shared.Admin.ErrorLog.Request from jsonString </summary>
        public static bool ParseJsonObject(string jsonString,
                                           out Shared.Admin.ErrorLog.Request deserializedObject,
                                           bool isShorten = true)
        {
            // The as-cast gives null when the top level of the JSON text is not an object, for
            // example an array or a bare number, and the next check treats that as failure.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // On failure the out parameter still gets a default-constructed Request, so callers
            // always receive a non-null object and must use the return value to tell it from real
            // data.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Admin.ErrorLog.Request();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary> Get Shared.Admin.ErrorLog.Request from IDictionary </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d,
                                           out Shared.Admin.ErrorLog.Request deserializedObject,
                                           bool isShorten = true)
        {
            // The object is created before any key is read, so each field gets whatever ParseValue
            // yields for its key. This overload returns true whatever d contains, and it does not
            // repeat the null/empty check that the string overload performs.
            deserializedObject = new Shared.Admin.ErrorLog.Request();
            if (isShorten)
            {
                // Date, ProcessTimeMs and IsUserRegistered are read under their full names in both
                // branches. Only the R, V, L and S keys differ between the layouts.
                deserializedObject.Date = BaseJsonDeserializer.ParseValue<string>(d, "Date");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.Date = BaseJsonDeserializer.ParseValue<string>(d, "Date");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary> Encode Shared.Admin.ErrorLog.Request To JsonString </summary>
        public static string EncodeJsonString(Shared.Admin.ErrorLog.Request deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary built by EncodeJsonObject. A null request therefore turns
            // into an empty JSON object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary> Encode Shared.Admin.ErrorLog.Request To Dictionary </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Admin.ErrorLog.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null request yields an empty dictionary rather than an exception. If that output
            // is parsed back through the string overload, it fails the Count check and returns
            // false.
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Null strings are left out entirely rather than written as JSON null, so on the
                // reading side the key is simply absent.
                if (deserializedObject.Date != null)
                    d.Add("Date", deserializedObject.Date);
                // Numbers are stored as invariant-culture strings so the text does not depend on
                // the machine's locale. For example, RequestTimeMs 1500 becomes "1500" with no
                // group separator.
                d.Add("R", deserializedObject.RequestTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("S", deserializedObject.SessionId);
                // bool.ToString yields "True" or "False"; the IFormatProvider argument does not
                // change that.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same fields in the same order with the same null
                // rules; only the keys for the four shortened properties differ.
                if (deserializedObject.Date != null)
                    d.Add("Date", deserializedObject.Date);
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
