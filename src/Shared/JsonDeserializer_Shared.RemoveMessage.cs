/*
 * Converts RemoveMessage request and response objects to and from MiniJSON dictionaries and JSON
 * text, with an isShorten flag choosing between letter keys and full property names. Each codec's
 * string parser deserializes the text and forwards the dictionary to its dictionary parser. Each
 * string encoder serializes the dictionary built by its object encoder. The letter keys appear
 * three times per type (GetConvertDictionary, the parse branch and the encode branch), so they
 * have to change together. The response codec matches the ReadMessage response key for key, and
 * the request carries MessageIds as a single string.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{

    /// <summary>
    /// Request codec: R, V and S are the only short keys. LoginId, MessageIds, ProcessTimeMs and
    /// IsUserRegistered use full names in either mode.
    /// </summary>
    public static class JsonDeserializer_Shared_RemoveMessage_Request
    {
        /// <summary>
        /// Returns the RemoveMessage request's ServiceName, while the response codec returns an
        /// empty string.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.RemoveMessage.Request.ServiceName;
        }

        /// <summary>
        /// Returns a fresh map per call. When true it maps full to short (SessionId → S); when
        /// false it maps short to full (S → SessionId). Properties that are never shortened, such
        /// as MessageIds, are not listed.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> items = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                items.Add("RequestTimeMs", "R");
                items.Add("VersionTimeMs", "V");
                items.Add("SessionId", "S");
            }
            else
            {
                items.Add("R", "RequestTimeMs");
                items.Add("V", "VersionTimeMs");
                items.Add("S", "SessionId");
            }

            return items;
        }

        /// <summary>
        /// Returns false with a new, empty Request when the text is not a JSON object or has no
        /// entries, e.g. "null" or "{}". Otherwise it returns the dictionary overload's result. The
        /// out parameter is assigned on every path.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RemoveMessage.Request deserializedObject, bool isShorten = true)
        {
            IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new Shared.RemoveMessage.Request();
                return false;
            }

            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true unconditionally after building a new Request. How absent keys become field
        /// values is decided by BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RemoveMessage.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RemoveMessage.Request();

            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                // MessageIds is read as one string under the same key in both modes; any list
                // structure inside that string is not interpreted here.
                deserializedObject.MessageIds = BaseJsonDeserializer.ParseValue<string>(d, "MessageIds");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.MessageIds = BaseJsonDeserializer.ParseValue<string>(d, "MessageIds");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }


            return true;
        }

        /// <summary>
        /// Wraps EncodeJsonObject in Json.Serialize, so a null request becomes "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.RemoveMessage.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Null strings are skipped instead of being written as JSON null, so a request whose
        /// MessageIds is null has no "MessageIds" key at all. Numeric and bool fields are stored as
        /// invariant-culture strings, e.g. VersionTimeMs 42 → "42" and IsUserRegistered false →
        /// "False". Each branch adds every key once, which Dictionary.Add requires.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.RemoveMessage.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            // Key names in this branch must stay identical to the compact branch of
            // ParseJsonObject, or encoded requests will not parse back into the same fields.
            if (isShorten)
            {
                if(deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if(deserializedObject.MessageIds != null)
                {
                    d.Add("MessageIds", deserializedObject.MessageIds);
                }
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if(deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                if(deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if(deserializedObject.MessageIds != null)
                {
                    d.Add("MessageIds", deserializedObject.MessageIds);
                }
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if(deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }


            return d;
        }
    }

    /// <summary>
    /// Response codec: ten letter keys, with IsUserRegistered using its full name in both modes.
    /// Letters are per type, so "R" here decodes as ResponseTimeMs while the request codec reads
    /// "R" as RequestTimeMs.
    /// </summary>
    public static class JsonDeserializer_Shared_RemoveMessage_Response
    {
        /// <summary>
        /// Returns an empty string; no service name is attached to the response.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Maps full names to letters when true (BaseErrorCode → B) and letters to full names when
        /// false (B → BaseErrorCode). IsUserRegistered is absent because it is never shortened.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> items = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                items.Add("ServicePath", "P");
                items.Add("RequestLatency", "L");
                items.Add("ProcessDelayMs", "D");
                items.Add("ProcessTimeMs", "T");
                items.Add("ResponseTimeMs", "R");
                items.Add("NeedUpdateAsset", "U");
                items.Add("BaseErrorCode", "B");
                items.Add("MessageKey", "K");
                items.Add("MessageArg", "A");
                items.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                items.Add("P", "ServicePath");
                items.Add("L", "RequestLatency");
                items.Add("D", "ProcessDelayMs");
                items.Add("T", "ProcessTimeMs");
                items.Add("R", "ResponseTimeMs");
                items.Add("U", "NeedUpdateAsset");
                items.Add("B", "BaseErrorCode");
                items.Add("K", "MessageKey");
                items.Add("A", "MessageArg");
                items.Add("M", "UpdatedMissionInfos");
            }

            return items;
        }

        /// <summary>
        /// Same contract as the request parser: false and an empty Response for non-object or empty
        /// input, otherwise the dictionary overload's result.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RemoveMessage.Response deserializedObject, bool isShorten = true)
        {
            IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new Shared.RemoveMessage.Response();
                return false;
            }

            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Builds a new Response and returns true regardless of which keys were found. The enum
        /// uses ParseEnum and the nested list uses ParseArray; the remaining fields use ParseValue.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RemoveMessage.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RemoveMessage.Response();

            // The flag must match the encoding form: compact JSON read with isShorten false is
            // searched for full names and finds none of the letter keys.
            if (isShorten)
            {
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The same isShorten is handed to the UserMissionInfo parser, so nested entries
                // are read in the outer object's key form.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }


            return true;
        }

        /// <summary>
        /// Serializes the result of EncodeJsonObject; null input yields "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.RemoveMessage.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// ServicePath, MessageKey and MessageArg are omitted when null. Latency, timing and flag
        /// values become invariant-culture strings, e.g. RequestLatency 250 → "250" and
        /// NeedUpdateAsset true → "True". BaseErrorCode is written via Enum.ToString, giving the
        /// member name for a defined value.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.RemoveMessage.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            // Compact keys here must match the letters used by ParseJsonObject and
            // GetConvertDictionary for this type.
            if (isShorten)
            {
                if(deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString ());
                if(deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if(deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // "M" is always added, even for a null UpdatedMissionInfos, and its value is
                // whatever EncodeArray returns for that input. Nested items use the same isShorten
                // as this object.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                if(deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
                if(deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if(deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }


            return d;
        }
    }
}
