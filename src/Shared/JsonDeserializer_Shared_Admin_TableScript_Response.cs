/*
 * Converts Shared.Admin.TableScript.Response objects to and from MiniJSON dictionaries and JSON
 * text, in a shortened or full-name key layout chosen by isShorten. In the shortened layout, ten
 * properties take one-letter keys, while ErrorCode, Data and IsUserRegistered keep their full
 * names in both layouts. The UpdatedMissionInfos list is parsed and encoded by the UserMissionInfo
 * converter, which receives the same isShorten flag so nested objects follow the outer layout.
 * Enum values are carried by name, and numbers and bools as invariant-culture strings.
 */
using System;
using System.Collections.Generic;
using Shared.Admin.TableScript;

namespace Shared
{
    public static class JsonDeserializer_Shared_Admin_TableScript_Response
    {
        /// <summary> Get ServiceName </summary>
        public static string GetServiceName()
        {
            // Returns an empty string instead of reading a name from the Response type, which
            // differs from the matching request converter.
            return String.Empty;
        }

        /// <summary> Defines convert dictionary </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            // The same short key means different properties in different message types: "R" is
            // ResponseTimeMs here but RequestTimeMs in the request converter. Always use the map
            // belonging to the type being converted.
            if (isPropertyToShorten)
            {
                convertDictionary.Add("ServicePath", "P");
                convertDictionary.Add("RequestLatency", "L");
                convertDictionary.Add("ProcessDelayMs", "D");
                convertDictionary.Add("ProcessTimeMs", "T");
                convertDictionary.Add("ResponseTimeMs", "R");
                convertDictionary.Add("NeedUpdateAsset", "U");
                convertDictionary.Add("BaseErrorCode", "B");
                convertDictionary.Add("MessageKey", "K");
                convertDictionary.Add("MessageArg", "A");
                // This covers only the outer list property name; each element's own keys are
                // handled by the UserMissionInfo converter.
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // This branch is the inverse of the one above, e.g. "D" -> "ProcessDelayMs". Both
                // branches must list the same pairs, and a duplicate key makes Add throw.
                convertDictionary.Add("P", "ServicePath");
                convertDictionary.Add("L", "RequestLatency");
                convertDictionary.Add("D", "ProcessDelayMs");
                convertDictionary.Add("T", "ProcessTimeMs");
                convertDictionary.Add("R", "ResponseTimeMs");
                convertDictionary.Add("U", "NeedUpdateAsset");
                convertDictionary.Add("B", "BaseErrorCode");
                convertDictionary.Add("K", "MessageKey");
                convertDictionary.Add("A", "MessageArg");
                convertDictionary.Add("M", "UpdatedMissionInfos");
            }
            return convertDictionary;
        }

        /// <summary> Get Shared.Admin.TableScript.Response from jsonString </summary>
        public static bool ParseJsonObject(string jsonString,
                                           out Shared.Admin.TableScript.Response deserializedObject,
                                           bool isShorten = true)
        {
            // Anything other than a JSON object at the top level makes the cast return null.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A null or empty dictionary returns false but still hands back a new default Response
            // through the out parameter.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Admin.TableScript.Response();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary> Get Shared.Admin.TableScript.Response from IDictionary </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d,
                                           out Shared.Admin.TableScript.Response deserializedObject,
                                           bool isShorten = true)
        {
            // Assigns the out parameter first, then reads every field, and returns true whatever d
            // holds. Passing a dictionary directly bypasses the emptiness check in the string
            // overload.
            deserializedObject = new Shared.Admin.TableScript.Response();
            if (isShorten)
            {
                // ErrorCode and Data are read under their full names in both layouts.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Admin.TableScript.ErrorCode>(d, "ErrorCode");
                deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // BaseErrorCode is parsed into the shared Shared.BaseSocketItem.BaseErrorCode
                // enum, not the TableScript-specific ErrorCode read at the top.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The element parser delegate and isShorten are passed together, so each mission
                // info dictionary is read with the same layout as this response.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The full-name branch reads the same fields in the same order as the shortened
                // one, using the long keys.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Admin.TableScript.ErrorCode>(d, "ErrorCode");
                deserializedObject.Data = BaseJsonDeserializer.ParseValue<string>(d, "Data");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // With isShorten false, the nested mission infos are also expected under their
                // full-name keys.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary> Encode Shared.Admin.TableScript.Response To JsonString </summary>
        public static string EncodeJsonString(Shared.Admin.TableScript.Response deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary from EncodeJsonObject; a null response produces an empty
            // JSON object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary> Encode Shared.Admin.TableScript.Response To Dictionary </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Admin.TableScript.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null response gives back an empty dictionary rather than throwing, so the output
            // contains no keys at all.
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // The enum is written by member name, so renaming a member changes the wire text;
                // an undefined value is written as its number.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Null Data and other null strings are omitted rather than sent as JSON null, so
                // the key is simply missing.
                if (deserializedObject.Data != null)
                    d.Add("Data", deserializedObject.Data);
                if (deserializedObject.ServicePath != null)
                    d.Add("P", deserializedObject.ServicePath);
                // Longs use the invariant culture, e.g. ProcessDelayMs 250 becomes "250", so the
                // output does not depend on the machine's locale.
                d.Add("L", deserializedObject.RequestLatency.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset becomes "True" or "False"; the provider argument does not change
                // bool output.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    d.Add("A", deserializedObject.MessageArg);
                // M is always added, together with the element encoder and isShorten, so the
                // nested objects share this object's key layout.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch mirrors the shortened branch field for field, with only the
                // key names changed.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.Data != null)
                    d.Add("Data", deserializedObject.Data);
                if (deserializedObject.ServicePath != null)
                    d.Add("ServicePath", deserializedObject.ServicePath);
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    d.Add("MessageKey", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    d.Add("MessageArg", deserializedObject.MessageArg);
                // The nested mission infos are encoded with full-name keys here as well, because
                // isShorten is passed through as false.
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
