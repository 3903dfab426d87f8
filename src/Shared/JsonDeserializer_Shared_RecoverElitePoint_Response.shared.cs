/*
 * Converts a RecoverElitePoint response between its object form and a JSON dictionary or string,
 * in a short-key or full-name form. MiniJSON turns text into a dictionary, and the dictionary
 * overload of ParseJsonObject fills a new Response. EncodeJsonObject builds the dictionary that
 * EncodeJsonString serializes. The service-specific fields (ErrorCode, ResultCash, ResultFreeCash,
 * ElitePoint, IsUserRegistered) always use full names. The common response fields take one-letter
 * keys when shortened. UpdatedMissionInfos elements go through the UserMissionInfo converter with
 * the same flag.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_RecoverElitePoint_Response
    {
        /// <summary>
        /// Returns an empty string for this response type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Holds only the ten common response fields, in the same letters the RecoverEALife
        /// response uses. Fields missing from the table keep their full names in both directions.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> convertTable = new System.Collections.Generic.Dictionary<string, string>();
            // True gives name-to-letter, such as "MessageKey" to "K". False gives letter-to-name.
            // A duplicate key would make Dictionary.Add throw.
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
        /// Reports false, with a default Response, when the JSON is not a non-empty object. A
        /// top-level array, a scalar, "{}" and unparseable text that MiniJSON returns as null all
        /// end here.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RecoverElitePoint.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary parseDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (parseDictionary == null || parseDictionary.Count == 0)
            {
                deserializedObject = new Shared.RecoverElitePoint.Response();
                return false;
            }
            return ParseJsonObject(parseDictionary, out deserializedObject, isShorten);
        }
        
        /// <summary>
        /// Always returns true. Whether absent keys leave defaults or fail is decided inside
        /// BaseJsonDeserializer, not here.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RecoverElitePoint.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RecoverElitePoint.Response();
            if (isShorten)
            {
                // The four service fields are read by full name in the short form too, because the
                // encoder writes them that way.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverElitePoint.ErrorCode>(d, "ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
                deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");

                // The common fields are read by their short letters. "R" here is ResponseTimeMs
                // and "L" is RequestLatency, not the request's meanings.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // ParseEnum matches the encoder, which writes BaseErrorCode by name through
                // ToString.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The array is parsed element by element with the UserMissionInfo converter and
                // the same isShorten flag.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered keeps its full name because it has no entry in the convert
                // table.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // Full-name form, reading the same fields in the same order with unabbreviated
                // keys.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverElitePoint.ErrorCode>(d, "ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");
                deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<long>(d, "ElitePoint");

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
        /// Serializes whatever EncodeJsonObject returns. A null response therefore becomes "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.RecoverElitePoint.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>
        /// Writes keys that match ParseJsonObject in the same mode. Changing a key in one method
        /// and not the other breaks the round trip.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RecoverElitePoint.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> encoded
                = new System.Collections.Generic.Dictionary<string, object>();
            // A null response yields an empty dictionary rather than an exception.
            if (deserializedObject == null)
            {
                return encoded;
            }
            if (isShorten)
            {
                // ErrorCode is written as its enum name.
                encoded.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // ResultCash, ResultFreeCash and ElitePoint are written as invariant-culture
                // strings, so a value of 1500 becomes "1500" with no group separator in any
                // culture.
                encoded.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // A null ServicePath is omitted, so the parser sees no "P" key at all.
                if (deserializedObject.ServicePath != null)
                {
                    encoded.Add("P", deserializedObject.ServicePath);
                }
                // Timing values are written as strings. For example, ProcessTimeMs 7 becomes "T":
                // "7".
                encoded.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as "True" or "False" text.
                encoded.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("B", deserializedObject.BaseErrorCode.ToString());
                // MessageKey and MessageArg are only added when not null.
                if (deserializedObject.MessageKey != null)
                {
                    encoded.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    encoded.Add("A", deserializedObject.MessageArg);
                }
                // The mission array is added every time, even when null. Its null handling belongs
                // to BaseJsonDeserializer.EncodeArray.
                encoded.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                encoded.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Same fields and null rules as the short branch, with all common-field keys in
                // full.
                encoded.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                encoded.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ElitePoint", deserializedObject.ElitePoint.ToString(System.Globalization.CultureInfo.InvariantCulture));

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
