/*
 * Converts BattleRevive.Request and BattleRevive.Response objects to and from MiniJSON
 * dictionaries and strings, using either short keys or full property names as chosen by an
 * isShorten flag. Encoding builds a Dictionary<string, object>, writing numbers and booleans as
 * invariant-culture strings, and then serializes it. Parsing deserializes a string to an
 * IDictionary, rejects a null or empty result, and then reads each property by key.
 * GetConvertDictionary exposes the same name-to-letter mapping that the shortened branches
 * hard-code, so all three places must agree for a value to round-trip. The response nests item and
 * mission objects through their own converters and passes the same flag down.
 */
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
    /// <summary>
    /// Only RequestTimeMs, VersionTimeMs, LoginId and SessionId get one-letter keys (R, V, L, S).
    /// BattleHashId, BattleId, TargetLoginId, ProcessTimeMs and IsUserRegistered keep their full
    /// names in both modes.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleRevive_Request
    {
        /// <summary>
        /// Reads the constant declared on the request type instead of repeating the name in this
        /// converter.
        /// </summary>
        public static string GetServiceName()
        {
            return BattleRevive.Request.ServiceName;
        }
        /// <summary>
        /// With isPropertyToShorten true the map goes from property name to letter, and with false
        /// it goes from letter to property name. Both branches list the same four pairs and must
        /// stay mirrored. Each letter must be unique within the class, because Dictionary.Add
        /// throws ArgumentException on a duplicate key and the reverse branch would then fail.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }
        /// <summary>
        /// Entry point for raw text. On failure it still assigns a fresh Request to the out
        /// parameter, so callers always receive a non-null object and must check the return value
        /// to detect a failed parse.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out BattleRevive.Request deserializedObject, bool isShorten = true)
        {
            // The result is cast with "as", so input that is not a JSON object yields null here
            // and returns false like an empty object.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new BattleRevive.Request();
                return false;
            }

            // Hands the dictionary to the overload below, which does the per-field reads and
            // always returns true.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Reads every property from d into a new Request; the two branches differ only in the keys
        /// used for R, V, L and S. This overload returns true whatever keys are present, so how a
        /// missing or mistyped key comes out is decided by BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out BattleRevive.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new BattleRevive.Request();
            if (isShorten)
            {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
                // In this branch a payload such as {"R":"250","L":"abc"} fills RequestTimeMs and
                // LoginId. A full-name key such as "RequestTimeMs" is not looked up here, so the
                // key form of the payload must match the flag.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }
        /// <summary>
        /// Encodes to a dictionary first and then serializes it, so the string and dictionary forms
        /// carry the same keys.
        /// </summary>
        public static string EncodeJsonString(BattleRevive.Request deserializedObject, bool isShorten = true)
        {
            var d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }
        /// <summary>
        /// Builds the key/value map for one Request. A null request gives an empty dictionary,
        /// which serializes to an empty JSON object and therefore makes ParseJsonObject(string)
        /// return false on the way back.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(BattleRevive.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null) return d;

            if (isShorten)
            {
                // Strings are written only when non-null. A null BattleHashId, TargetLoginId,
                // LoginId or SessionId leaves its key out entirely instead of writing a JSON null.
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                // Value types are always written, as strings formatted with the invariant culture
                // so the text does not depend on the machine's locale; a BattleId of 12345 becomes
                // "12345" under every culture.
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("S", deserializedObject.SessionId);
                // bool.ToString gives "True" or "False" with a capital letter, so IsUserRegistered
                // is sent as that string and not as a JSON boolean literal.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                // The full-name branch uses the same null checks and the same order as above, with
                // RequestTimeMs, VersionTimeMs, LoginId and SessionId spelled out in place of R,
                // V, L and S.
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null)
                    d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }

            return d;
        }
    }


    /// <summary>
    /// Ten fields, ServicePath through UpdatedMissionInfos, get one-letter keys, while ErrorCode,
    /// UseTicket, ResultCash, ResultFreeCash, Ticket and IsUserRegistered keep their full names.
    /// Letters are assigned per class: here "L" is RequestLatency and "R" is ResponseTimeMs, unlike
    /// in the request. A dictionary must therefore be decoded with the converter of its own message
    /// type.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleRevive_Response
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }
        /// <summary>
        /// Follows the same direction rule as the request map, over ten pairs. The forward and
        /// reverse lists must hold the same pairs, and the letters must be distinct or
        /// Dictionary.Add throws.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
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
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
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
        public static bool ParseJsonObject(string jsonString, out BattleRevive.Response deserializedObject, bool isShorten = true)
        {
            // As with the request, non-object JSON gives null and, like "{}", returns false with a
            // default response.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new BattleRevive.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Fills a new Response key by key and always returns true. Enum fields go through
        /// ParseEnum, Ticket goes through ParseClass with the UserItemData converter, and
        /// UpdatedMissionInfos goes through ParseArray with the UserMissionInfo converter.
        /// isShorten is passed down so nested objects are read in the same key form as the outer
        /// one.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out BattleRevive.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new BattleRevive.Response();
            if (isShorten)
            {
                // ErrorCode, UseTicket, the two cash fields and Ticket are read by their full
                // names even in the shortened branch.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRevive.ErrorCode>(d, "ErrorCode");
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<bool>(d, "UseTicket");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
                deserializedObject.Ticket = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "Ticket", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // The B key holds BaseSocketItem.BaseErrorCode, which is separate from ErrorCode
                // above; ErrorCode uses this message's own enum.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRevive.ErrorCode>(d, "ErrorCode");
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<bool>(d, "UseTicket");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
                deserializedObject.Ticket = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "Ticket", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }
        public static string EncodeJsonString(BattleRevive.Response deserializedObject, bool isShorten = true)
        {
            var d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }
        /// <summary>
        /// Builds the key/value map for one Response; a null response gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(BattleRevive.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null) return d;

            if (isShorten)
            {
                // Enums are written with plain ToString, which gives the member name. For a value
                // that is not a defined member, ToString gives its number instead, and ParseEnum
                // on the read side receives that text.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("UseTicket", deserializedObject.UseTicket.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Ticket is nested as a dictionary from the UserItemData converter, not as a
                // string, and is omitted when null. The nested object is encoded in the same
                // isShorten mode.
                if (deserializedObject.Ticket != null)
                    d.Add("Ticket", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.Ticket, isShorten));
                if (deserializedObject.ServicePath != null)
                    d.Add("P", deserializedObject.ServicePath);
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    d.Add("A", deserializedObject.MessageArg);
                // Unlike Ticket, the M key is added even when UpdatedMissionInfos is null; its
                // value for a null or empty list is whatever EncodeArray returns.
                d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                // The full-name branch mirrors the shortened one field for field and in the same
                // order. A field added to one branch needs the same change in the other, in
                // ParseJsonObject, and in GetConvertDictionary if it gets a letter.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("UseTicket", deserializedObject.UseTicket.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.Ticket != null)
                    d.Add("Ticket", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.Ticket, isShorten));
                if (deserializedObject.ServicePath != null)
                    d.Add("ServicePath", deserializedObject.ServicePath);
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                    d.Add("MessageKey", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null)
                    d.Add("MessageArg", deserializedObject.MessageArg);
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }

            return d;
        }
    }
}
