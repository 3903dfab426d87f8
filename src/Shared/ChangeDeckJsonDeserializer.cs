/*
 * Converts ChangeDeck request and response objects to and from MiniJSON data, in either a
 * shortened form where some properties travel under one-letter keys or a long form that uses full
 * property names. In each class, a string-level parser deserializes with Json.Deserialize and
 * rejects anything that is not a non-empty dictionary. It then hands off to a dictionary-level
 * parser, which fills a fresh object field by field through BaseJsonDeserializer. Encoding runs
 * the other way: EncodeJsonObject builds a dictionary of strings and nested values, and
 * EncodeJsonString serializes it. GetConvertDictionary returns the same key mapping that the parse
 * and encode branches hard-code, so both ends of a round trip must use the same isShorten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared.BaseSocketItem;
using MiniJSON;
using Shared.DataClass;

namespace Shared
{
    /// <summary>
    /// Stateless helpers for Shared.ChangeDeck.Request that read and write its deck number, battle
    /// identifiers, timing values, login and session strings and registration flag.
    /// </summary>
    public static class JsonDeserializer_Shared_ChangeDeck_Request
    {
        /// <summary>
        /// Returns the ServiceName declared on Shared.ChangeDeck.Request rather than a literal held
        /// in this class.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.ChangeDeck.Request.ServiceName;
        }

        /// <summary>
        /// Builds a new mapping on every call: from full property name to one-letter key when
        /// isPropertyToShorten is true, and the reverse when it is false. Only these four
        /// properties are renamed, and their letters match the keys used by the shortened branches
        /// below. DeckNo, BattleHashId, BattleId, ProcessTimeMs and IsUserRegistered keep their
        /// full names in both forms.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                // The reverse direction turns a received short key such as "R" back into
                // RequestTimeMs. The response class reuses "R" and "L" for different properties,
                // so this table only fits request payloads.
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary>
        /// jsonString を Deserialize して ChangeDeck.Request に変換.
        /// 失敗した場合はデフォルト値を持つ ChangeDeck.Request が作成されます
        /// </summary>
        /// <param name="jsonString">Json文字列</param>
        /// <returns>成功フラグ</returns>
        public static bool ParseJsonObject(string jsonString, out Shared.ChangeDeck.Request deserializedObject, bool isShorten = true)
        {
            // The cast yields null whenever the deserialized value is not a dictionary, for
            // example a top-level JSON array or a plain number, and the next check treats that as
            // failure.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // An empty object "{}" is rejected as well, so a payload carrying no fields never
            // produces a request reported as parsed.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.ChangeDeck.Request();
                return false;
            }
            else
            {
                // Passes isShorten through unchanged, so the caller's choice decides which key
                // names the dictionary is read with.
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Fills a new request from an already-parsed dictionary, reading each property under
        /// either its short or its full key. Absent or unreadable keys are left to whatever
        /// BaseJsonDeserializer.ParseValue returns for them.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.ChangeDeck.Request deserializedObject, bool isShorten = true)
        {
            // A fresh object is created on each call, so nothing from an earlier parse carries
            // over into this one.
            deserializedObject = new Shared.ChangeDeck.Request();

            // Only RequestTimeMs, VersionTimeMs, LoginId and SessionId differ between the two
            // branches; every other line reads the same key in both.
            if (isShorten)
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"DeckNo");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<String>(d, @"BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, @"BattleId");
                // The keys "R", "V", "L" and "S" must stay in step with GetConvertDictionary and
                // the shortened branch of EncodeJsonObject; otherwise values are read from keys
                // that are never written.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, @"L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, @"S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }
            else
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"DeckNo");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<String>(d, @"BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, @"BattleId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, @"LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, @"SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }

            // True is returned no matter how many fields were found, so a dictionary holding only
            // unrelated keys still counts as success here; only the string overload can report
            // false.
            return true;
        }

        /// <summary>
        /// deserializedObject をさくっと Json 文字列に変換するメソッド
        /// </summary>
        public static string EncodeJsonString(Shared.ChangeDeck.Request deserializedObject, bool isShorten = true)
        {
            // A null request encodes to an empty dictionary and therefore to the JSON text of an
            // empty object.
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(d);
        }

        /// <summary>
        /// 引数の deserializedObject から Json 文字列に変換できるディクショナリを作成します.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ChangeDeck.Request deserializedObject, bool isShorten = true)
        {
            // Numbers and booleans are added as strings, so they reach the JSON as quoted text
            // rather than as JSON numbers or true/false literals.
            Dictionary<string, object> d = new Dictionary<string, object>();
            // Returning an empty dictionary rather than null lets EncodeJsonString serialize the
            // result without a null check.
            if (deserializedObject == null)
            {
                return d;
            }
            // The branch chooses key names only; the set of values written and the null rules are
            // the same in both.
            if (isShorten)
            {
                // InvariantCulture keeps the text independent of the device locale; for example,
                // DeckNo 3 is written as "3".
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null string is left out entirely instead of being written as JSON null, so the
                // reading side sees the key as absent.
                if (deserializedObject.BattleHashId != null)
                {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                // A bool formats as "True" or "False" with a capital letter, so the reader
                // receives a capitalized string rather than a JSON literal.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.BattleHashId != null)
                {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                d.Add("BattleId", deserializedObject.BattleId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Six entries are always present; BattleHashId, LoginId and SessionId add up to three
            // more when they are non-null, giving between six and nine keys.
            return d;
        }
    }

    /// <summary>
    /// Stateless helpers for Shared.ChangeDeck.Response, laid out like the request class but with a
    /// larger key table, enum fields and a nested list of mission entries.
    /// </summary>
    public static class JsonDeserializer_Shared_ChangeDeck_Response
    {
        /// <summary>
        /// Returns an empty string rather than a service name; only the request class reports one.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Ten properties get one-letter keys, while ErrorCode, CurrentDeckNo and IsUserRegistered
        /// keep their full names in both forms. The letters overlap the request table with
        /// different meanings: "L" is RequestLatency here but LoginId for a request, and "R" is
        /// ResponseTimeMs here but RequestTimeMs there.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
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
                // The reverse table is for reading shortened responses; for example, a received
                // "B" maps back to BaseErrorCode.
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

        /// <summary>
        /// jsonString を Deserialize して ChangeDeck.Response に変換.
        /// 失敗した場合はデフォルト値を持つ ChangeDeck.Response が作成されます
        /// </summary>
        /// <param name="jsonString">Json文字列</param>
        /// <returns>成功フラグ</returns>
        public static bool ParseJsonObject(string jsonString, out Shared.ChangeDeck.Response deserializedObject, bool isShorten = true)
        {
            // Same gate as the request parser: a non-dictionary result or an empty object gives a
            // default response and false.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.ChangeDeck.Response();
                return false;
            }
            else
            {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Builds a new response from a parsed dictionary. Enum fields go through ParseEnum, the
        /// mission list goes through ParseArray, and the rest use ParseValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.ChangeDeck.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ChangeDeck.Response();

            if (isShorten)
            {
                // ErrorCode is read under its full name even in the shortened form, matching
                // GetConvertDictionary, which has no entry for it.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeDeck.ErrorCode>(d, @"ErrorCode");
                deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"CurrentDeckNo");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, @"P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, @"L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, @"D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, @"U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, @"B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, @"K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, @"A");
                // Each element of the nested list is handed to the UserMissionInfo parser, and
                // isShorten is passed down so the inner objects are read with the same key style
                // as this response.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, @"M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeDeck.ErrorCode>(d, @"ErrorCode");
                deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"CurrentDeckNo");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, @"ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, @"RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, @"NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, @"BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, @"MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, @"MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, @"UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }

            // As with the request, true here does not mean that any expected field was present.
            return true;
        }

        /// <summary>
        /// deserializedObject をさくっと Json 文字列に変換するメソッド
        /// </summary>
        public static string EncodeJsonString(Shared.ChangeDeck.Response deserializedObject, bool isShorten = true)
        {
            // A null response serializes as an empty object.
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(d);
        }

        /// <summary>
        /// 引数の deserializedObject から Json 文字列に変換できるディクショナリを作成します.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ChangeDeck.Response deserializedObject, bool isShorten = true)
        {
            // Every field except the three nullable strings is always written; enums go out as
            // names, and numbers and booleans as invariant-culture strings.
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Enum ToString emits the member name rather than its numeric value, and the parse
                // side reads it back through ParseEnum.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // In the short form, NeedUpdateAsset travels as "True" or "False" under "U".
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // "M" is added without a null check on UpdatedMissionInfos, so what appears for a
                // null list depends on EncodeArray. Each element is encoded by the UserMissionInfo
                // encoder with the same isShorten.
                d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Ten entries are always present, plus ServicePath, MessageKey and MessageArg when
            // non-null, for at most thirteen keys.
            return d;
        }
    }
}
