/*
 * Converts the battle load-complete Response between its data object and MiniJSON dictionaries or
 * strings. It uses the same keys, fields and encoding rules as the AI-script update Response,
 * except that ErrorCode is the BattleLoadComplete enum. The string ParseJsonObject overload
 * deserializes text and passes it to the dictionary overload, which builds a new Response field by
 * field. EncodeJsonObject reverses this and EncodeJsonString serializes the resulting dictionary.
 * isShorten chooses single-letter or full keys, so both ends must use the same value.
 */
using MiniJSON;
using Shared;
using Shared.BattleLoadComplete;
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Ten base fields get single-letter keys; ErrorCode and IsUserRegistered always use their full
    /// names.
    /// </summary>
    public static class JsonDeserializer_Shared_BattleLoadComplete_Response
    {
        /// <summary>
        /// Returns an empty string; no service name is tied to this response.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new map on every call: full name to short key when isPropertyToShorten is true
        /// (ResponseTimeMs -&gt; R), otherwise short key to full name (R -&gt; ResponseTimeMs).
        /// Dictionary.Add throws on a repeated key, so each letter may appear once per branch.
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

        /// <summary>
        /// Returns false when the text is not a JSON object or the object is empty ("{}"). In that
        /// case the out parameter is a new empty Response, not null.
        /// </summary>
        public static bool ParseJsonObject(
            string jsonString,
            out Response deserializedObject,
            bool isShorten = true)
        {
            IDictionary d =
                Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Response();
                return false;
            }

            // Non-empty objects are handed to the dictionary overload, whose result is returned as
            // is.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Creates a new Response and assigns each field from d under the key chosen by isShorten.
        /// Value conversion and absent keys are handled by BaseJsonDeserializer, and this overload
        /// itself never returns false.
        /// </summary>
        public static bool ParseJsonObject(
            IDictionary d,
            out Response deserializedObject,
            bool isShorten = true)
        {
            deserializedObject = new Response();

            if (isShorten == true)
            {
                // ErrorCode is parsed as the BattleLoadComplete enum and read under its full name
                // in both branches.
                deserializedObject.ErrorCode =
                    BaseJsonDeserializer.ParseEnum<Shared.BattleLoadComplete.ErrorCode>(d, "ErrorCode");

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

                // The nested UserMissionInfo parser receives the same isShorten flag, so mission
                // entries must use the same key form as the outer object.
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
                    BaseJsonDeserializer.ParseEnum<Shared.BattleLoadComplete.ErrorCode>(d, "ErrorCode");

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

            // True is returned after every assignment has run.
            return true;
        }

        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject; a null Response becomes an empty JSON
        /// object.
        /// </summary>
        public static String EncodeJsonString(
            Response deserializedObject,
            bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Numbers and Booleans are always written as invariant-culture strings, for example
        /// ProcessTimeMs 15 as "15" and NeedUpdateAsset false as "False". Enums are written as
        /// names via ToString(), and strings only when non-null.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(
            Response deserializedObject,
            bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            // A null object yields an empty dictionary rather than an exception.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if (deserializedObject.ServicePath != null)
                    d.Add("P", deserializedObject.ServicePath);

                // L here is RequestLatency, and R below is ResponseTimeMs; the letters mean
                // different fields in the Request codec.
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

                // M is always added, carrying EncodeArray's result for the list, with nested
                // entries encoded in the same key form.
                d.Add(
                    "M",
                    BaseJsonDeserializer.EncodeArray<UserMissionInfo>(
                        deserializedObject.UpdatedMissionInfos,
                        isShorten,
                        JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                // IsUserRegistered stays under its full name in the short form.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The long-form branch mirrors the short form value for value; only the keys
                // change.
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
