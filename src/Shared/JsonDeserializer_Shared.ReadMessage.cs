/*
 * Converts ReadMessage request and response objects to and from MiniJSON dictionaries and JSON
 * text, using either single-letter keys or full property names as chosen by an isShorten flag. For
 * each type, the string ParseJsonObject deserializes the text and hands the resulting dictionary
 * to the dictionary overload. EncodeJsonString serializes whatever EncodeJsonObject builds. The
 * letter keys are written out in three places per type (GetConvertDictionary, the parse branch and
 * the encode branch), so a rename must touch all three. In compact form only some properties get
 * letters, and the rest keep their full names in both modes.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{

    /// <summary>
    /// Request codec: R, V and S exist only for RequestTimeMs, VersionTimeMs and SessionId.
    /// LoginId, MessageId, ProcessTimeMs and IsUserRegistered are written and read under their full
    /// names in both modes.
    /// </summary>
    public static class JsonDeserializer_Shared_ReadMessage_Request
    {
        /// <summary>
        /// Returns the request type's own ServiceName constant, unlike the response codec, which
        /// returns an empty string.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.ReadMessage.Request.ServiceName;
        }

        /// <summary>
        /// Builds a fresh map on each call, so callers may modify it. When true it maps full name
        /// to letter (RequestTimeMs → R); when false it gives the inverse (R → RequestTimeMs). Only
        /// the three shortened properties are listed; properties that keep their full names do not
        /// appear.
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
        /// Returns false with a new, empty Request when the text does not yield a JSON object, or
        /// yields one with no entries, e.g. "{}" or "[1,2]". The out value is assigned on every
        /// path. A non-empty object is passed to the dictionary overload, whose result is returned.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.ReadMessage.Request deserializedObject, bool isShorten = true)
        {
            IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new Shared.ReadMessage.Request();
                return false;
            }

            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always creates a new Request and returns true, so the result says nothing about which
        /// keys were present. How a missing or mistyped key turns into a field value is decided
        /// inside BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.ReadMessage.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ReadMessage.Request();

            // The flag must match the form the JSON was encoded in. Reading compact JSON with
            // isShorten false looks up "RequestTimeMs", "VersionTimeMs" and "SessionId" instead of
            // "R", "V" and "S", so those fields are requested under keys that are not there.
            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }


            return true;
        }

        /// <summary>
        /// Composes EncodeJsonObject with Json.Serialize; a null request produces an empty
        /// dictionary, which serializes as "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.ReadMessage.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Strings are added only when non-null, so a null SessionId leaves no "S" key rather than
        /// a JSON null. Numbers and the bool are stored as invariant-culture strings, not JSON
        /// numbers. For example, RequestTimeMs 1500 becomes "1500" and IsUserRegistered true
        /// becomes "True", whatever the thread culture. Dictionary.Add throws on a repeated key, so
        /// each key may be added only once per branch.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ReadMessage.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            // Keys here must match the compact branch of ParseJsonObject exactly, or an encoded
            // request will not read back into the same fields.
            if (isShorten)
            {
                if(deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                d.Add("MessageId", deserializedObject.MessageId.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
                d.Add("MessageId", deserializedObject.MessageId.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
    /// Response codec: ten properties have letter keys, as listed in GetConvertDictionary, while
    /// IsUserRegistered keeps its full name in both modes. Letters are per type: "R" here is
    /// ResponseTimeMs, while in the request codec it is RequestTimeMs. A key map must therefore be
    /// chosen by message type, not shared.
    /// </summary>
    public static class JsonDeserializer_Shared_ReadMessage_Response
    {
        /// <summary>
        /// Returns an empty string rather than a service name; only the request side names the
        /// service.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Same two-way map as the request codec, e.g. ResponseTimeMs → R when true and R →
        /// ResponseTimeMs when false. IsUserRegistered is absent because it is never shortened.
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
        /// Same contract as the request parser: false plus an empty Response for non-object or
        /// empty JSON, otherwise the dictionary overload's result.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.ReadMessage.Response deserializedObject, bool isShorten = true)
        {
            IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new Shared.ReadMessage.Response();
                return false;
            }

            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true on a new Response. BaseErrorCode goes through ParseEnum instead of
        /// ParseValue, and UpdatedMissionInfos through ParseArray with the per-item UserMissionInfo
        /// parser.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.ReadMessage.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ReadMessage.Response();

            // Reading compact JSON with isShorten false finds none of the letter keys. Every field
            // except IsUserRegistered then depends on how ParseValue, ParseEnum and ParseArray
            // treat an absent key.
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
                // isShorten is passed down so each nested mission entry is read in the same key
                // form as the outer object.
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
        /// Serializes the dictionary from EncodeJsonObject; a null response yields "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.ReadMessage.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// ServicePath, MessageKey and MessageArg are omitted when null. Numbers and bools become
        /// invariant-culture strings, e.g. ProcessDelayMs 30 → "30". BaseErrorCode is written with
        /// Enum.ToString, which gives the member name for a defined value rather than its integer.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ReadMessage.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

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
                // "M" is added even when UpdatedMissionInfos is null; the JSON value in that case
                // is whatever EncodeArray returns. Items are encoded with the same isShorten as
                // the outer object.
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
