/*
 * Converts a RecoverEALife response between its object form and a JSON dictionary or string, with
 * the same short-key or full-name switch as the request converter. Fields specific to this service
 * (ErrorCode, ResultCash, EndlessAreaUserInfo, IsUserRegistered) keep their full names in both
 * forms. The common response fields use one-letter keys when shortened. The nested
 * EndlessAreaUserInfo object and the UpdatedMissionInfos array are passed to their own converters
 * with the same isShorten flag, so a whole tree uses one key style. Parsing fills a new Response;
 * encoding builds a new dictionary for MiniJSON to serialize.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_RecoverEALife_Response
    {
        /// <summary>
        /// Returns an empty string, where the request converter returns the request's ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Covers only the ten common response fields. The service-specific fields never change
        /// name, so they do not appear here. The letters belong to this table alone: "L" is
        /// RequestLatency and "R" is ResponseTimeMs here, while in the request table they mean
        /// LoginId and RequestTimeMs.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> convertTable = new System.Collections.Generic.Dictionary<string, string>();
            // True maps property name to short key. False maps back. Adding a key that already
            // exists would make Dictionary.Add throw.
            if (isPropertyToShorten)
            {
                convertTable.Add("ServicePath", "P");
                convertTable.Add("RequestLatency", "L");
                convertTable.Add("ProcessDelayMs", "D");
                convertTable.Add("ProcessTimeMs", "T");
                convertTable.Add("ResponseTimeMs", "R");
                convertTable.Add("NeedUpdateAsset", "U");
                convertTable.Add("BaseErrorCode", "B");
                convertTable.Add("MessageKey", "K");
                convertTable.Add("MessageArg", "A");
                convertTable.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                convertTable.Add("P", "ServicePath");
                convertTable.Add("L", "RequestLatency");
                convertTable.Add("D", "ProcessDelayMs");
                convertTable.Add("T", "ProcessTimeMs");
                convertTable.Add("R", "ResponseTimeMs");
                convertTable.Add("U", "NeedUpdateAsset");
                convertTable.Add("B", "BaseErrorCode");
                convertTable.Add("K", "MessageKey");
                convertTable.Add("A", "MessageArg");
                convertTable.Add("M", "UpdatedMissionInfos");
            }
            return convertTable;
        }
        
        /// <summary>
        /// Returns false with a default Response when MiniJSON does not produce a non-empty object,
        /// for example for "[]", "5" or "{}". Otherwise it delegates to the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RecoverEALife.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary parseDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (parseDictionary == null || parseDictionary.Count == 0)
            {
                deserializedObject = new Shared.RecoverEALife.Response();
                return false;
            }
            return ParseJsonObject(parseDictionary, out deserializedObject, isShorten);
        }
        
        /// <summary>
        /// Always returns true once it runs. Handling of absent or ill-typed entries is left to the
        /// BaseJsonDeserializer helpers, so callers cannot use the result to detect missing fields.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RecoverEALife.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RecoverEALife.Response();
            if (isShorten)
            {
                // ErrorCode, ResultCash and EndlessAreaUserInfo are read under full names even in
                // the short form. This matches EncodeJsonObject, which never shortens them.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverEALife.ErrorCode>(d, "ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                // The isShorten flag is passed on so the nested object is read with the key style
                // its encoder used.
                deserializedObject.EndlessAreaUserInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaUserInfo>(d, "EndlessAreaUserInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);

                // From here on, the short form reads the common fields by the letters in
                // GetConvertDictionary(true).
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // Enums are read through ParseEnum. This fits the encoder, which writes them as
                // names via ToString rather than as numbers.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Each array element is parsed by the UserMissionInfo converter with the same
                // isShorten flag.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered is absent from the convert table and is read under its full
                // name in both forms.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The full-name form reads the same fields in the same order, with every key
                // written in full.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverEALife.ErrorCode>(d, "ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                deserializedObject.EndlessAreaUserInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaUserInfo>(d, "EndlessAreaUserInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);

                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }
        
        /// <summary>
        /// A null response serializes to an empty object, which the string parser reports as false.
        /// </summary>
        public static string EncodeJsonString(Shared.RecoverEALife.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>
        /// Builds the dictionary with the same key choice as ParseJsonObject. A key renamed on one
        /// side only would no longer round-trip.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RecoverEALife.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> encoded
                = new System.Collections.Generic.Dictionary<string, object>();
            // A null response gives an empty dictionary instead of throwing.
            if (deserializedObject == null)
            {
                return encoded;
            }
            if (isShorten)
            {
                // The enum is written as its name, such as a member name rather than its number,
                // using the enum's default ToString.
                encoded.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                encoded.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null nested object is left out entirely. When present, it is encoded as a
                // nested dictionary with the same isShorten flag.
                if (deserializedObject.EndlessAreaUserInfo != null)
                {
                    encoded.Add("EndlessAreaUserInfo", Shared.JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.EndlessAreaUserInfo, isShorten));
                }

                // Null strings (ServicePath, MessageKey, MessageArg) are omitted rather than
                // written as null.
                if (deserializedObject.ServicePath != null)
                {
                    encoded.Add("P", deserializedObject.ServicePath);
                }
                // Numbers are written as invariant-culture strings. For example, RequestLatency 42
                // becomes "L": "42" in the short form and "RequestLatency": "42" in the full form.
                encoded.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as the text "True" or "False".
                encoded.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    encoded.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    encoded.Add("A", deserializedObject.MessageArg);
                }
                // Unlike the null-checked strings, the mission array key is always added. What a
                // null UpdatedMissionInfos produces is up to BaseJsonDeserializer.EncodeArray.
                encoded.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                encoded.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Mirrors the short branch key for key, with full names, including the same
                // omissions for null strings and a null nested object.
                encoded.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                encoded.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.EndlessAreaUserInfo != null)
                {
                    encoded.Add("EndlessAreaUserInfo", Shared.JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.EndlessAreaUserInfo, isShorten));
                }

                if (deserializedObject.ServicePath != null)
                {
                    encoded.Add("ServicePath", deserializedObject.ServicePath);
                }
                encoded.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    encoded.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    encoded.Add("MessageArg", deserializedObject.MessageArg);
                }
                encoded.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                encoded.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return encoded;
        }
    }
}
