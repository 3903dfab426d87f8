/*
 * Converts a purchase-emblem response between its object form and MiniJSON's dictionary and string
 * forms, in both directions. Reading goes string → IDictionary → Response, and writing goes
 * Response → Dictionary → string. Each step takes an isShorten flag that picks one of two key sets
 * for ten shared base fields: one-letter keys such as "P" and "B", or their full names. The
 * response's own fields always keep full names in both modes. Nested reward and mission data are
 * passed to their own deserializer classes with the same flag, so their keys follow the same mode.
 */
namespace Shared
{
    /// <summary>
    /// Holds no state. Every method works only from its arguments, so calls can come in any order.
    /// </summary>
    public static class JsonDeserializer_Shared_PurchaseEmblem_Response
    {
        /// <summary>
        /// Returns an empty string rather than a name.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new map on each call. With true it maps full name to short key, e.g.
        /// "ServicePath" → "P"; with false it maps the other way, "P" → "ServicePath". It covers
        /// only the ten shared base fields, so ErrorCode, Cash, IsUserRegistered and the other
        /// response fields do not appear in either direction.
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
        /// Takes raw JSON text. It returns false with a fresh default Response when the text yields
        /// no usable object, and otherwise passes the parsed dictionary to the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.PurchaseEmblem.Response deserializedObject, bool isShorten = true)
        {
            // The `as` cast gives null instead of throwing when the root is an array, a number or
            // a string.
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Null from MiniJSON, whether from malformed input or a non-object root, returns false
            // here, as "{}" does.
            if (d == null || d.Count == 0) {
                deserializedObject = new Shared.PurchaseEmblem.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Assigns a fresh Response before reading anything, so the out value is never left unset.
        /// It then fills each field from d using the key set chosen by isShorten.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.PurchaseEmblem.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.PurchaseEmblem.Response();

            // Both branches read the same fields in the same order. Only the keys of the ten base
            // fields differ, so a new field must be added to both branches.
            if (isShorten)
            {
                // The response-specific keys ErrorCode, MyEmblemIndices, UserRewardInfo, Cash,
                // FreeCash, Money and Fp use full names even in the shortened branch.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.PurchaseEmblem.ErrorCode>(d, "ErrorCode");
                deserializedObject.MyEmblemIndices = BaseJsonDeserializer.ParseArray<int>(d, "MyEmblemIndices");
                // The nested parser gets isShorten so the keys inside UserRewardInfo are read in
                // the same mode as the outer object.
                deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten,
                    JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
                deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
                deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
                // From here to the mission list, the keys are the one-letter forms that
                // GetConvertDictionary(true) maps to.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten,
                    JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered is read by its full name in both branches.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.PurchaseEmblem.ErrorCode>(d, "ErrorCode");
                deserializedObject.MyEmblemIndices = BaseJsonDeserializer.ParseArray<int>(d, "MyEmblemIndices");
                deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten,
                    JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
                deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
                deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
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

            // Returns true whatever the dictionary held. Only the string overload reports a null
            // or empty root as false.
            return true;
        }

        /// <summary>
        /// Serializes the dictionary that EncodeJsonObject builds. A null response becomes an empty
        /// dictionary, which serializes to "{}". The string overload of ParseJsonObject returns
        /// false for that text, so a null does not survive a round trip.
        /// </summary>
        public static string EncodeJsonString(Shared.PurchaseEmblem.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Mirrors ParseJsonObject. It writes the same fields under the same keys for each
        /// isShorten value, so output from one mode parses only in that same mode.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.PurchaseEmblem.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();

            // A null response gives an empty dictionary rather than an exception.
            if (deserializedObject == null)
            {
                return d;
            }

            // Dictionary.Add throws on a repeated key. Each branch therefore has to keep every key
            // unique, including across short and full names.
            if (isShorten)
            {
                // Enums are written by their member name, not their numeric value.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("MyEmblemIndices", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.MyEmblemIndices));
                // Reference fields that are null are left out instead of written as null. The same
                // applies to ServicePath, MessageKey and MessageArg below.
                if (deserializedObject.UserRewardInfo != null)
                {
                    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
                }

                // Numbers are written as strings using invariant culture, so Cash 1500 always
                // becomes "1500" with no group separator or local digits, whatever the thread
                // culture.
                d.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }

                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // bool.ToString gives "True" or "False" with a capital letter, as a string rather
                // than a JSON boolean.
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

                // The mission list is always added, with no null check of its own. The item
                // encoder receives isShorten so nested keys match the outer mode.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full name in both branches, as on the parse side.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Same order and rules as the shortened branch. Only the ten base keys are spelled
                // out in full.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                d.Add("MyEmblemIndices", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.MyEmblemIndices));
                if (deserializedObject.UserRewardInfo != null)
                {
                    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
                }

                d.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Fp", deserializedObject.Fp.ToString(System.Globalization.CultureInfo.InvariantCulture));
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

            return d;
        }

    }
}
