/*
 * Converts a select-emblem response to and from MiniJSON data, following the same two-mode key
 * scheme as the other response deserializers. A string is parsed to an IDictionary and then copied
 * field by field into a Response; encoding builds a Dictionary<string, object> and serializes it.
 * isShorten chooses whether the ten base fields use one-letter keys or full names. ErrorCode,
 * EmblemIndex and IsUserRegistered always keep their full names. The response carries a single int
 * EmblemIndex rather than an array or reward data.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_SelectEmblem_Response
    {
        /// <summary>
        /// Always returns string.Empty.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a newly allocated map of only the ten base fields. true maps full to short, e.g.
        /// "MessageKey" → "K"; false maps "K" → "MessageKey". EmblemIndex and ErrorCode are not in
        /// it.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                dic.Add("ServicePath", "P");
                dic.Add("RequestLatency", "L");
                dic.Add("ProcessDelayMs", "D");
                dic.Add("ProcessTimeMs", "T");
                dic.Add("ResponseTimeMs", "R");
                dic.Add("NeedUpdateAsset", "U");
                dic.Add("BaseErrorCode", "B");
                dic.Add("MessageKey", "K");
                dic.Add("MessageArg", "A");
                dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dic.Add("P", "ServicePath");
                dic.Add("L", "RequestLatency");
                dic.Add("D", "ProcessDelayMs");
                dic.Add("T", "ProcessTimeMs");
                dic.Add("R", "ResponseTimeMs");
                dic.Add("U", "NeedUpdateAsset");
                dic.Add("B", "BaseErrorCode");
                dic.Add("K", "MessageKey");
                dic.Add("A", "MessageArg");
                dic.Add("M", "UpdatedMissionInfos");
            }

            return dic;
        }

        /// <summary>
        /// Returns false together with a default Response for unusable input. Otherwise the result
        /// comes from the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.SelectEmblem.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // MiniJSON returns null for input it cannot parse, and a non-object root fails the
            // cast, so d is null then. A null d or an empty object
            // "{}" takes the false path.
            if (d == null || d.Count == 0) {
                deserializedObject = new Shared.SelectEmblem.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// The out parameter is set to a new Response first. Fields are then filled one by one, and
        /// the method always returns true.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.SelectEmblem.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.SelectEmblem.Response();

            // The two branches must read identical fields. A field added to only one of them would
            // parse in one key mode and not the other.
            if (isShorten)
            {
                // ErrorCode and EmblemIndex are read by full name in both modes.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.SelectEmblem.ErrorCode>(d, "ErrorCode");
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                // The base fields use the single-letter keys listed by GetConvertDictionary(true).
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // isShorten is passed to the mission-info parser, so nested keys use the same mode
                // as this object.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten,
                    JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // Same fields and order as the shortened branch, with the base keys spelled out.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.SelectEmblem.ErrorCode>(d, "ErrorCode");
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten,
                    JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        /// <summary>
        /// A null response serializes to "{}", which the string parser then reports as false.
        /// </summary>
        public static string EncodeJsonString(Shared.SelectEmblem.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Writes keys that match ParseJsonObject for the same isShorten value. Each branch adds
        /// every key once, since Dictionary.Add throws on a duplicate.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.SelectEmblem.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();

            // A null response yields an empty dictionary.
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // The enum is written by name via ToString. EmblemIndex is written as an
                // invariant-culture string, so 12 becomes "12".
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // ServicePath, MessageKey and MessageArg are omitted when null rather than written
                // as null values.
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }

                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset becomes "True" or "False", a string rather than a JSON boolean.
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

                // The mission list is added without a null check here, and isShorten is passed
                // through to each item's encoder.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full name even in shortened mode.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Mirrors the shortened branch with full base-field names.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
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

                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // The dictionary is returned unserialized so callers can embed it inside a larger
            // object.
            return d;
        }

    }
}
