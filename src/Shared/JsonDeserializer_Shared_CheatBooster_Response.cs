/*
 * Converts a CheatBooster.Response to and from MiniJSON dictionaries and JSON text. The isShorten
 * flag picks between one-letter keys and full property names. The string ParseJsonObject overload
 * deserializes the text and hands the resulting dictionary to the IDictionary overload.
 * EncodeJsonString goes the other way by serializing what EncodeJsonObject builds. Both sides must
 * use the same isShorten value for the keys to line up. Mission infos are nested and go through
 * the UserMissionInfo converter with that same flag, and GetConvertDictionary exposes the
 * name-to-key mapping on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using System.Globalization;

namespace Shared
{
    using MiniJSON;

    public static class JsonDeserializer_Shared_CheatBooster_Response
    {
        /// <summary>
        /// Returns an empty string for this response type, whereas the request converters return
        /// their request's ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a fresh mapping on each call: long name to one-letter key when
        /// isPropertyToShorten is true, and the exact reverse otherwise (ServicePath to P, or P to
        /// ServicePath). ErrorCode and IsUserRegistered appear in neither direction, because the
        /// parse and encode methods use those names unchanged in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                dict.Add("ServicePath", "P");
                dict.Add("RequestLatency", "L");
                dict.Add("ProcessDelayMs", "D");
                dict.Add("ProcessTimeMs", "T");
                dict.Add("ResponseTimeMs", "R");
                dict.Add("NeedUpdateAsset", "U");
                dict.Add("BaseErrorCode", "B");
                dict.Add("MessageKey", "K");
                dict.Add("MessageArg", "A");
                dict.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dict.Add("P", "ServicePath");
                dict.Add("L", "RequestLatency");
                dict.Add("D", "ProcessDelayMs");
                dict.Add("T", "ProcessTimeMs");
                dict.Add("R", "ResponseTimeMs");
                dict.Add("U", "NeedUpdateAsset");
                dict.Add("B", "BaseErrorCode");
                dict.Add("K", "MessageKey");
                dict.Add("A", "MessageArg");
                dict.Add("M", "UpdatedMissionInfos");
            }

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out CheatBooster.Response deserializedObject, bool isShorten = true)
        {
            // Anything that does not come back as an IDictionary, such as a JSON array, is treated
            // like a failed parse.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // An empty object "{}" also counts as failure, so the caller gets a default Response
            // and false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new CheatBooster.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response from an already-deserialized dictionary and returns true whatever
        /// keys are present. How absent or mistyped keys are handled is left to
        /// BaseJsonDeserializer's ParseValue, ParseEnum and ParseArray.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out CheatBooster.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new CheatBooster.Response();

            // The two branches read the same properties in the same order and differ only in key
            // names. A property added to one branch must also be added to the other and to
            // GetConvertDictionary.
            if (isShorten)
            {
                // ErrorCode has no short key, so it is read as "ErrorCode" in both branches.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<CheatBooster.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // isShorten is passed through so each nested mission info is read with the same
                // key style as this object.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<CheatBooster.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(CheatBooster.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Null input yields an empty dictionary, which serializes to "{}"; parsing that text back
        /// returns false.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(CheatBooster.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return d;
            }

            // Numbers and booleans are written as invariant-culture strings rather than JSON
            // numbers or booleans. For example, RequestLatency 1234 becomes "L": "1234" and
            // NeedUpdateAsset true becomes "U": "True". Enums are written by name via ToString.
            if (isShorten)
            {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // A null string is left out entirely rather than written as null, so its key is
                // absent from the output.
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // The mission list is encoded element by element with the UserMissionInfo encoder
                // and the same isShorten flag. Unlike the string fields, this key is always added.
                d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Each key is added once per branch. Dictionary.Add throws on a duplicate key, so
                // a new or renamed key must not match one already used here.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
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
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
