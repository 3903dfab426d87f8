/*
 * Converts a table-reload admin Request to and from the dictionary form MiniJSON works with, using
 * either one-letter keys or full property names depending on a bool flag. Parsing goes from text
 * through MiniJSON.Json.Deserialize to an IDictionary, then fills a new Request field by field
 * through BaseJsonDeserializer. Encoding goes the other way: it builds a Dictionary<string,
 * object> and hands it to MiniJSON.Json.Serialize. GetConvertDictionary lists the same short and
 * long pairs that the parse and encode branches use, so renaming a key means changing all three
 * places. The methods are static, keep no state and create fresh objects on every call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.Admin.TableReload;

namespace Shared
{
    public static class JsonDeserializer_Shared_Admin_TableReload_Request
        {
        public static string GetServiceName() {
            return Shared.Admin.TableReload.Request.ServiceName;
        }

        /// <summary>
        /// Maps each full name to its one-letter key when the flag is true, or each key back to its
        /// full name when false. ProcessTimeMs and IsUserRegistered keep their full names in both
        /// schemes, so they have no entry. Adding the same key twice in one branch would make
        /// Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
            Dictionary<string, string> conv = new Dictionary<string, string>();

            if (isPropertyToShorten) {
                conv.Add("RequestTimeMs", "R");
                conv.Add("VersionTimeMs", "V");
                conv.Add("LoginId", "L");
                conv.Add("SessionId", "S");
            }
            else {
                conv.Add("R", "RequestTimeMs");
                conv.Add("V", "VersionTimeMs");
                conv.Add("L", "LoginId");
                conv.Add("S", "SessionId");
            }

            return conv;
        }

        /// <summary>
        /// Returns false, with a new default Request in the out parameter, when the text does not
        /// give a non-empty JSON object. The as-cast yields null when MiniJSON returns an array or
        /// a scalar.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.Admin.TableReload.Request deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true and always creates the object before reading from d. isShorten must
        /// match the scheme used when encoding: the short branch reads R, V, L and S, and the long
        /// branch reads the full names.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.Admin.TableReload.Request deserializedObject, bool isShorten = true) {
            deserializedObject = new Request();

            if (isShorten) {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.Admin.TableReload.Request deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.Admin.TableReload.Request deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null request encodes as an empty dictionary. It serializes as {}, and the string
            // overload returns false when it parses that back.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                // Numbers are stored as invariant-culture strings, so they serialize as JSON
                // strings, not numbers. For example, RequestTimeMs 1500 becomes "R":"1500" under
                // any current culture.
                r.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // A null string is left out rather than written as null, so the L or S key can be
                // missing from the output.
                if (deserializedObject.LoginId != null)
                    r.Add("L", deserializedObject.LoginId);

                if (deserializedObject.SessionId != null)
                    r.Add("S", deserializedObject.SessionId);
                // bool.ToString gives "True" or "False", capitalized, rather than the JSON
                // literals true and false.
                r.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else {
                r.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (deserializedObject.LoginId != null)
                    r.Add("LoginId", deserializedObject.LoginId);

                if (deserializedObject.SessionId != null)
                    r.Add("SessionId", deserializedObject.SessionId);
                r.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return r;
        }
    }
}
