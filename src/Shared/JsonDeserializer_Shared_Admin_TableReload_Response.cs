/*
 * Converts Shared.Admin.TableReload.Response objects to and from MiniJSON dictionaries and JSON
 * text, in a shortened or full-name key layout chosen by isShorten. In the shortened layout, ten
 * properties get one-letter keys, while ErrorCode and IsUserRegistered keep their full names in
 * both layouts. The UpdatedMissionInfos list is handed to the UserMissionInfo converter's parse
 * and encode methods together with the same isShorten flag, so nested objects follow the outer
 * layout. Enums travel as member names, and numbers and bools as invariant-culture strings.
 */
using System;
using System.Collections.Generic;
using Shared.Admin.TableReload;

namespace Shared
{
    public static class JsonDeserializer_Shared_Admin_TableReload_Response
    {
        /// <summary> Get ServiceName </summary>
        public static string GetServiceName()
        {
            // Returns an empty string rather than reading a name from the Response type, unlike
            // the request converters, which return Request.ServiceName.
            return String.Empty;
        }

        /// <summary> Defines convert dictionary </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            // Short keys are unique only within this type. Here "R" means ResponseTimeMs and "L"
            // means RequestLatency, whereas the request converters use them for RequestTimeMs and
            // LoginId, so each message type must be converted with its own map.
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
                // This entry renames only the outer list property; the element objects inside it
                // are encoded and decoded by the UserMissionInfo converter.
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // This branch is the exact inverse of the one above, e.g. "U" ->
                // "NeedUpdateAsset". A repeated key in either branch makes Add throw
                // ArgumentException.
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

        /// <summary> Get Shared.Admin.TableReload.Response from jsonString </summary>
        public static bool ParseJsonObject(string jsonString,
                                           out Shared.Admin.TableReload.Response deserializedObject,
                                           bool isShorten = true)
        {
            // A top-level JSON value that is not an object makes the cast return null, which is
            // handled the same way as an empty object.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Both failure cases still assign a new default Response to the out parameter, so only
            // the false return marks the object as not parsed.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Admin.TableReload.Response();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary> Get Shared.Admin.TableReload.Response from IDictionary </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d,
                                           out Shared.Admin.TableReload.Response deserializedObject,
                                           bool isShorten = true)
        {
            // The out parameter is assigned before any lookups, and the method returns true
            // whatever keys d holds. Callers that pass a dictionary directly skip the emptiness
            // check done by the string overload.
            deserializedObject = new Shared.Admin.TableReload.Response();
            if (isShorten)
            {
                // ErrorCode is read with ParseEnum under its full name in both layouts, and the
                // same holds for IsUserRegistered at the end of each branch.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Admin.TableReload.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // BaseErrorCode uses the shared Shared.BaseSocketItem.BaseErrorCode enum, which is
                // separate from the TableReload-specific ErrorCode read above.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // ParseArray receives the element parser as a delegate along with isShorten, so
                // each element dictionary is decoded with the same layout as this object. A
                // shortened outer message with full-name inner objects would therefore not line
                // up.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The full-name branch reads the same properties in the same order, using the long
                // keys that GetConvertDictionary maps from.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Admin.TableReload.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // In this branch the nested elements are parsed with isShorten false, so their
                // keys are expected in full-name form as well.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary> Encode Shared.Admin.TableReload.Response To JsonString </summary>
        public static string EncodeJsonString(Shared.Admin.TableReload.Response deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary from EncodeJsonObject with MiniJSON; a null response
            // becomes an empty JSON object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary> Encode Shared.Admin.TableReload.Response To Dictionary </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Admin.TableReload.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null response gives an empty dictionary instead of throwing, and that result has
            // no ErrorCode key at all.
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Enums are written by member name through ToString, so renaming an enum member
                // changes the wire text. A value with no named member is written as its number.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Null strings are omitted rather than written as JSON null, so the key is missing
                // on the reading side.
                if (deserializedObject.ServicePath != null)
                    d.Add("P", deserializedObject.ServicePath);
                // Longs are formatted with the invariant culture, so RequestLatency -42 becomes
                // "-42" whatever the machine's locale is.
                d.Add("L", deserializedObject.RequestLatency.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as "True" or "False"; the format provider has no
                // effect on bool formatting.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    d.Add("A", deserializedObject.MessageArg);
                // M is added without a null check. The element encoder and isShorten are passed
                // along so nested objects use this object's key layout.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch mirrors the shortened one field for field, so the key set
                // differs only by name.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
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
                // Nested mission infos are encoded with isShorten false here, so their inner keys
                // also come out in full-name form.
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
