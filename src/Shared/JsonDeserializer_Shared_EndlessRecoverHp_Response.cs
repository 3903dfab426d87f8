#region Auto Generated Code
// Generator environment is following.
//  namespace    : Shared.EndlessRecoverHp
//  class        : Response
//  isDeserialize: true
//  engine       : System.ServiceModel.JsonSerializer
//  generateUtil : 1.6.0.0

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Static converter between Shared.EndlessRecoverHp.Response objects and MiniJSON data. Parse
    /// goes from a string to a dictionary and then to the object. Encode goes from the object to a
    /// dictionary and then to a string. Both directions take an isShorten flag that picks
    /// one-letter or full-name keys for the shared response fields.
    /// </summary>
    public static class JsonDeserializer_Shared_EndlessRecoverHp_Response
    {
        /// <summary>
        /// Returns string.Empty. The Storage Request converter instead returns its class's
        /// ServiceName constant.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }
        /// <summary>
        /// Builds a new dictionary on every call. Passing true maps property names to one-letter
        /// keys; passing false maps the letters back to names. Only the ten shared response fields
        /// appear. ErrorCode, RestUserHp, MaxUserHp, Money, RecoverCost and IsUserRegistered are
        /// absent because the parse and encode code keys them by full name in both styles.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                // These letters must match the literals used in ParseJsonObject and
                // EncodeJsonObject. If "P" changed here but not there, a lookup through this table
                // would no longer land on the key that actually holds ServicePath.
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
                // Reverse table: each entry is the one above with key and value swapped, so
                // looking up "M" yields "UpdatedMissionInfos".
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
        /// Entry point for raw JSON text. MiniJSON parses the string, and the "as" cast turns any
        /// non-object result, such as a top-level array, into null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out global::Shared.EndlessRecoverHp.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A null result or an empty object like "{}" ends here. It returns false and still
            // hands back a default-constructed Response, so the out value is never null.
            if (dictionary == null || dictionary.Count == 0)
            {
                deserializedObject = new global::Shared.EndlessRecoverHp.Response();
                return false;
            }
            // A non-empty object returns whatever the dictionary overload returns.
            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new Response from an already-parsed dictionary. It always returns true: no key
        /// is checked for presence here, so what a missing or mistyped entry yields depends
        /// entirely on BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out global::Shared.EndlessRecoverHp.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new global::Shared.EndlessRecoverHp.Response();
            if (isShorten)
            {
                // Fields specific to this response use full-name keys even in short mode; only the
                // shared response fields below switch to letters.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.EndlessRecoverHp.ErrorCode>(d, "ErrorCode");
                deserializedObject.RestUserHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RestUserHp");
                deserializedObject.MaxUserHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MaxUserHp");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Money");
                deserializedObject.RecoverCost = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RecoverCost");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // isShorten is passed down, so each nested UserMissionInfo is read with the same
                // key style as the outer object. A short payload with long keys inside its mission
                // entries would not match.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered is read under its full name in both branches, matching its
                // absence from GetConvertDictionary.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                // Long-key branch: the same fields in the same order, each keyed by its property
                // name.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.EndlessRecoverHp.ErrorCode>(d, "ErrorCode");
                deserializedObject.RestUserHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RestUserHp");
                deserializedObject.MaxUserHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MaxUserHp");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Money");
                deserializedObject.RecoverCost = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RecoverCost");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }
        /// <summary>
        /// Builds the dictionary and serializes it with MiniJSON. A null Response therefore
        /// produces an empty JSON object rather than an exception.
        /// </summary>
        public static string EncodeJsonString(global::Shared.EndlessRecoverHp.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Value-type fields are always written. String fields are written only when non-null.
        /// Dictionary.Add throws on a duplicate key, so any new field needs a key not already used
        /// in its branch; for example, "R" is taken by ResponseTimeMs.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(global::Shared.EndlessRecoverHp.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> jsonObject = new System.Collections.Generic.Dictionary<string, object>();
            // Null input returns an empty dictionary instead of dereferencing the object.
            if (deserializedObject == null)
            {
                return jsonObject; // 空のObjectを返す
            };
            if (isShorten)
            {
                // Enum ToString writes the member name, or the number as text when the value has
                // no named member.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Numbers are stored as strings formatted with the invariant culture, so Money
                // 1500 is written as "1500" whatever the current thread culture is.
                jsonObject.Add("RestUserHp", deserializedObject.RestUserHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("MaxUserHp", deserializedObject.MaxUserHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("RecoverCost", deserializedObject.RecoverCost.ToString(CultureInfo.InvariantCulture));
                // A null string is left out entirely rather than written as a JSON null, so the
                // key is simply missing from the output.
                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("P", deserializedObject.ServicePath);
                }
                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // bool.ToString gives "True" or "False", which end up in the JSON as strings, not
                // as JSON true or false literals.
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("A", deserializedObject.MessageArg);
                }
                // The array entry is always added, even when UpdatedMissionInfos is null; how null
                // is encoded is up to EncodeArray. isShorten is forwarded so nested mission
                // objects use the same key style.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long-key branch: the same value handling as above, with property names as keys.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                jsonObject.Add("RestUserHp", deserializedObject.RestUserHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("MaxUserHp", deserializedObject.MaxUserHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("RecoverCost", deserializedObject.RecoverCost.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("ServicePath", deserializedObject.ServicePath);
                }
                jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("MessageArg", deserializedObject.MessageArg);
                }
                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(
                    deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return jsonObject;
        }
    }
}
#endregion
