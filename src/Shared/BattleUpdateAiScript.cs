/*
 * Converts the battle AI-script update Request and Response between their data objects and
 * MiniJSON dictionaries or strings, using either short or full key names. For each message, the
 * string ParseJsonObject overload turns text into an IDictionary and passes it to the dictionary
 * overload, which fills a new object one field at a time. EncodeJsonObject goes the other way, and
 * EncodeJsonString serializes its dictionary. The isShorten flag selects the key set, so a payload
 * must be parsed with the same flag it was encoded with. GetConvertDictionary exposes the
 * long-to-short name pairs behind the short form, and no state is kept between calls.
 */
using MiniJSON;
using Shared;
using Shared.BattleUpdateAiScript;
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Request codec: only RequestTimeMs, VersionTimeMs, LoginId and SessionId get single-letter
    /// keys. BattleHashId, BattleId, AiScriptText, ProcessTimeMs and IsUserRegistered keep their
    /// full names in both forms.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleUpdateAiScript_Request
    {
        /// <summary>
        /// Unlike the Response codec, which returns an empty string, this returns the name held on
        /// Request itself.
        /// </summary>
        public static String GetServiceName()
        {
            return Request.ServiceName;
        }

        /// <summary>
        /// Builds a new map on every call. With isPropertyToShorten true it maps full property name
        /// to short key (LoginId -&gt; L); otherwise it maps short key back to full name (L -&gt;
        /// LoginId). Fields with no entry here, such as BattleId, are written under their full
        /// names either way.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(
            bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (isPropertyToShorten == true)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so a new entry needs
                // a letter not already used, and both branches must stay mirror images of each
                // other.
                dictionary.Add("RequestTimeMs", "R");
                dictionary.Add("VersionTimeMs", "V");
                dictionary.Add("LoginId", "L");
                dictionary.Add("SessionId", "S");
            }
            else
            {
                dictionary.Add("R", "RequestTimeMs");
                dictionary.Add("V", "VersionTimeMs");
                dictionary.Add("L", "LoginId");
                dictionary.Add("S", "SessionId");
            }

            return dictionary;
        }

        /// <summary>
        /// Returns false when the text does not deserialize to a JSON object, or when the object
        /// has no members ("{}"). A JSON array or scalar fails the as-cast and also lands in the
        /// false case. Even then the out parameter holds a new empty Request, never null.
        /// </summary>
        public static bool ParseJsonObject(
            string jsonString,
            out Request deserializedObject,
            bool isShorten = true)
        {
            IDictionary d =
                Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Request();
                return false;
            }

            // A non-empty object goes to the dictionary overload, and that overload's result
            // becomes this method's result.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Starts from a new Request and assigns each field from d, looking it up under the short
        /// or full key chosen by isShorten. Converting each value, and handling an absent key, is
        /// left to BaseJsonDeserializer. This overload itself has no path that returns false.
        /// </summary>
        public static bool ParseJsonObject(
            IDictionary d,
            out Request deserializedObject,
            bool isShorten = true)
        {
            deserializedObject = new Request();

            // The branches differ in only four lookups: R, V, L and S here, against RequestTimeMs,
            // VersionTimeMs, LoginId and SessionId in the long form.
            if (isShorten == true)
            {
                deserializedObject.BattleHashId =
                    BaseJsonDeserializer.ParseValue<String>(d, "BattleHashId");

                deserializedObject.BattleId =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "BattleId");

                deserializedObject.AiScriptText =
                    BaseJsonDeserializer.ParseValue<String>(d, "AiScriptText");

                deserializedObject.RequestTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "R");

                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");

                deserializedObject.VersionTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "V");

                deserializedObject.LoginId =
                    BaseJsonDeserializer.ParseValue<String>(d, "L");

                deserializedObject.SessionId =
                    BaseJsonDeserializer.ParseValue<String>(d, "S");

                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.BattleHashId =
                    BaseJsonDeserializer.ParseValue<String>(d, "BattleHashId");

                deserializedObject.BattleId =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "BattleId");

                deserializedObject.AiScriptText =
                    BaseJsonDeserializer.ParseValue<String>(d, "AiScriptText");

                deserializedObject.RequestTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");

                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");

                deserializedObject.VersionTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");

                deserializedObject.LoginId =
                    BaseJsonDeserializer.ParseValue<String>(d, "LoginId");

                deserializedObject.SessionId =
                    BaseJsonDeserializer.ParseValue<String>(d, "SessionId");

                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            // True is returned once every assignment has run; the presence of individual keys is
            // not reflected in the result.
            return true;
        }

        /// <summary>
        /// Encodes through EncodeJsonObject and serializes with MiniJSON, so a null Request gives
        /// an empty JSON object.
        /// </summary>
        public static String EncodeJsonString(
            Request deserializedObject,
            bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Numeric and Boolean fields are always written, as invariant-culture strings: BattleId 42
        /// becomes "42" and IsUserRegistered true becomes "True", whatever the current culture.
        /// String fields are written only when non-null, so a null LoginId leaves out the L key
        /// entirely instead of writing a JSON null.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(
            Request deserializedObject,
            bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            // A null object yields an empty dictionary instead of throwing.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);

                // InvariantCulture keeps the digit text independent of the current culture, so the
                // same value always produces the same string.
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.AiScriptText != null)
                    d.Add("AiScriptText", deserializedObject.AiScriptText);

                // Short key R here means RequestTimeMs; in the Response codec the same letter
                // carries ResponseTimeMs. Short keys therefore only make sense within one message
                // type.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.LoginId != null)
                    d.Add("L", deserializedObject.LoginId);

                if (deserializedObject.SessionId != null)
                    d.Add("S", deserializedObject.SessionId);

                // IsUserRegistered keeps its full name even in the short form, because it has no
                // entry in GetConvertDictionary.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The long-form branch writes the same values under the same null rules; only the
                // keys differ.
                if (deserializedObject.BattleHashId != null)
                    d.Add("BattleHashId", deserializedObject.BattleHashId);

                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.AiScriptText != null)
                    d.Add("AiScriptText", deserializedObject.AiScriptText);

                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);

                if (deserializedObject.SessionId != null)
                    d.Add("SessionId", deserializedObject.SessionId);

                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }

    /// <summary>
    /// Response codec: ten base fields get single-letter keys (P, L, D, T, R, U, B, K, A, M), while
    /// ErrorCode and IsUserRegistered keep their full names in both forms. Here L means
    /// RequestLatency, not LoginId as in the Request.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleUpdateAiScript_Response
    {
        /// <summary>
        /// Returns an empty string, so no service name is tied to the response.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Same shape as the Request map but for the response fields. ErrorCode and
        /// IsUserRegistered have no entry, which matches their unchanged keys in the parse and
        /// encode branches.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(
            bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (isPropertyToShorten == true)
            {
                dictionary.Add("ServicePath", "P");
                dictionary.Add("RequestLatency", "L");
                dictionary.Add("ProcessDelayMs", "D");
                dictionary.Add("ProcessTimeMs", "T");
                dictionary.Add("ResponseTimeMs", "R");
                dictionary.Add("NeedUpdateAsset", "U");
                dictionary.Add("BaseErrorCode", "B");
                dictionary.Add("MessageKey", "K");
                dictionary.Add("MessageArg", "A");
                dictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dictionary.Add("P", "ServicePath");
                dictionary.Add("L", "RequestLatency");
                dictionary.Add("D", "ProcessDelayMs");
                dictionary.Add("T", "ProcessTimeMs");
                dictionary.Add("R", "ResponseTimeMs");
                dictionary.Add("U", "NeedUpdateAsset");
                dictionary.Add("B", "BaseErrorCode");
                dictionary.Add("K", "MessageKey");
                dictionary.Add("A", "MessageArg");
                dictionary.Add("M", "UpdatedMissionInfos");
            }

            return dictionary;
        }

        public static bool ParseJsonObject(
            string jsonString,
            out Response deserializedObject,
            bool isShorten = true)
        {
            IDictionary d =
                Json.Deserialize(jsonString) as IDictionary;

            // Same failure contract as the Request overload: false, with a new empty Response,
            // when the text is not a non-empty JSON object.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response from d. The two enum fields go through ParseEnum.
        /// UpdatedMissionInfos goes through ParseArray, which receives the UserMissionInfo parser
        /// and this same isShorten flag, so nested entries are read with the matching key set.
        /// </summary>
        public static bool ParseJsonObject(
            IDictionary d,
            out Response deserializedObject,
            bool isShorten = true)
        {
            deserializedObject = new Response();

            if (isShorten == true)
            {
                // ErrorCode is looked up under its full name in both branches.
                deserializedObject.ErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.BattleUpdateAiScript.ErrorCode>(d, "ErrorCode");

                deserializedObject.ServicePath =
                    BaseJsonDeserializer.ParseValue<String>(d, "P");

                deserializedObject.RequestLatency =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "L");

                deserializedObject.ProcessDelayMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "D");

                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "T");

                deserializedObject.ResponseTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "R");

                deserializedObject.NeedUpdateAsset =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "U");

                deserializedObject.BaseErrorCode =
                    BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");

                deserializedObject.MessageKey =
                    BaseJsonDeserializer.ParseValue<String>(d, "K");

                deserializedObject.MessageArg =
                    BaseJsonDeserializer.ParseValue<String>(d, "A");

                // Passing isShorten down means a short-form response is expected to carry
                // short-form mission entries as well.
                deserializedObject.UpdatedMissionInfos =
                    BaseJsonDeserializer.ParseArray<UserMissionInfo>(
                        d,
                        "M",
                        isShorten,
                        JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);

                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.BattleUpdateAiScript.ErrorCode>(d, "ErrorCode");

                deserializedObject.ServicePath =
                    BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");

                deserializedObject.RequestLatency =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");

                deserializedObject.ProcessDelayMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");

                deserializedObject.ProcessTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");

                deserializedObject.ResponseTimeMs =
                    BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");

                deserializedObject.NeedUpdateAsset =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");

                deserializedObject.BaseErrorCode =
                    BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");

                deserializedObject.MessageKey =
                    BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");

                deserializedObject.MessageArg =
                    BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");

                deserializedObject.UpdatedMissionInfos =
                    BaseJsonDeserializer.ParseArray<UserMissionInfo>(
                        d,
                        "UpdatedMissionInfos",
                        isShorten,
                        JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);

                deserializedObject.IsUserRegistered =
                    BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }

            // No false path exists here; true follows the last assignment.
            return true;
        }

        public static String EncodeJsonString(
            Response deserializedObject,
            bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Enums are written with ToString(), so a defined value is sent as its member name rather
        /// than its integer. Value-type fields are always present; MessageKey, MessageArg and
        /// ServicePath appear only when non-null.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(
            Response deserializedObject,
            bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                // ErrorCode uses its full key even in the short form.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if (deserializedObject.ServicePath != null)
                    d.Add("P", deserializedObject.ServicePath);

                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));

                d.Add("B", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                    d.Add("K", deserializedObject.MessageKey);

                if (deserializedObject.MessageArg != null)
                    d.Add("A", deserializedObject.MessageArg);

                // M is added unconditionally, holding whatever EncodeArray returns for the list.
                // Nested entries are encoded by the UserMissionInfo encoder with the same
                // isShorten flag.
                d.Add(
                    "M",
                    BaseJsonDeserializer.EncodeArray<UserMissionInfo>(
                        deserializedObject.UpdatedMissionInfos,
                        isShorten,
                        JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long-form branch: the same values and rules as the short form, under full
                // property names.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if (deserializedObject.ServicePath != null)
                    d.Add("ServicePath", deserializedObject.ServicePath);

                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));

                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                    d.Add("MessageKey", deserializedObject.MessageKey);

                if (deserializedObject.MessageArg != null)
                    d.Add("MessageArg", deserializedObject.MessageArg);

                d.Add(
                    "UpdatedMissionInfos",
                    BaseJsonDeserializer.EncodeArray<UserMissionInfo>(
                        deserializedObject.UpdatedMissionInfos,
                        isShorten,
                        JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
