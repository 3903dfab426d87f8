/*
 * Converts Shared.Admin.TableScript.Request objects to and from MiniJSON dictionaries and JSON
 * text, in a shortened or full-name key layout selected by isShorten. Only RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId change names between layouts (to R, V, L and S).
 * ScriptName, ProcessTimeMs and IsUserRegistered are always written under their full names. JSON
 * text is first turned into a dictionary by MiniJSON and then read field by field, and encoding
 * runs the same path in reverse, so both ends must agree on isShorten.
 */
using System;
using System.Collections.Generic;
using Shared.Admin.TableScript;

namespace Shared
{
    public static class JsonDeserializer_Shared_Admin_TableScript_Request
    {
        /// <summary> Get ServiceName </summary>
        public static string GetServiceName()
        {
            // Returns the ServiceName member of the Request type itself, so the converter and the
            // request type report the same name.
            return Shared.Admin.TableScript.Request.ServiceName;
        }

        /// <summary> Defines convert dictionary </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new map is created per call; callers own it and may modify it freely.
            var convertDictionary = new Dictionary<string, string>();
            // The entries here must match the short keys used in ParseJsonObject and
            // EncodeJsonObject. Adding a duplicate key would make Add throw ArgumentException.
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                // Reverse lookup from short key to property name, e.g. "L" -> "LoginId". It must
                // stay the exact inverse of the branch above.
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary> Get Shared.Admin.TableScript.Request from jsonString </summary>
        public static bool ParseJsonObject(string jsonString,
                                           out Shared.Admin.TableScript.Request deserializedObject,
                                           bool isShorten = true)
        {
            // The as-cast yields null unless the JSON's top level is an object, and such input is
            // rejected by the check below.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An empty object is rejected along with null, and a default Request is still placed
            // in the out parameter so callers never receive null.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Admin.TableScript.Request();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary> Get Shared.Admin.TableScript.Request from IDictionary </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d,
                                           out Shared.Admin.TableScript.Request deserializedObject,
                                           bool isShorten = true)
        {
            // The result object exists before any field is read, and this overload reports success
            // whatever d contains. The null and empty checks live only in the string overload.
            deserializedObject = new Shared.Admin.TableScript.Request();
            if (isShorten)
            {
                // ScriptName, ProcessTimeMs and IsUserRegistered use identical keys in both
                // branches; only R, V, L and S switch to long names.
                deserializedObject.ScriptName = BaseJsonDeserializer.ParseValue<string>(d, "ScriptName");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ScriptName = BaseJsonDeserializer.ParseValue<string>(d, "ScriptName");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary> Encode Shared.Admin.TableScript.Request To JsonString </summary>
        public static string EncodeJsonString(Shared.Admin.TableScript.Request deserializedObject, bool isShorten = true)
        {
            // Wraps EncodeJsonObject and serializes its dictionary with MiniJSON, so a null
            // request produces an empty JSON object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary> Encode Shared.Admin.TableScript.Request To Dictionary </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Admin.TableScript.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null request yields an empty dictionary, which the string parser would reject with
            // false because of its Count check.
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Null strings are skipped rather than stored as JSON null, so the receiver sees
                // the key as absent.
                if (deserializedObject.ScriptName != null)
                    d.Add("ScriptName", deserializedObject.ScriptName);
                // Invariant culture keeps numbers free of locale-specific separators;
                // VersionTimeMs 1234567 becomes "1234567".
                d.Add("R", deserializedObject.RequestTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("S", deserializedObject.SessionId);
                // The bool is stored as the string "True" or "False", not as a JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same fields with the same null handling, under
                // the long keys.
                if (deserializedObject.ScriptName != null)
                    d.Add("ScriptName", deserializedObject.ScriptName);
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
