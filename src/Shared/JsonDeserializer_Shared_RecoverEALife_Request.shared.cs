/*
 * Converts a RecoverEALife request between its object form and a JSON dictionary or string, in a
 * short-key or full-name form. A JSON string goes through MiniJSON into a dictionary, which the
 * dictionary overload of ParseJsonObject maps onto a new Request. EncodeJsonObject builds the
 * dictionary that EncodeJsonString serializes. GetConvertDictionary lists only the renamed
 * properties, so it and both parse/encode branches must use the same key spelling for each field.
 * Nothing is shared between calls: each call builds and returns its own objects.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_RecoverEALife_Request
    {
        /// <summary>
        /// Unlike the response converters, the name comes from the ServiceName member on the
        /// Request type itself.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.RecoverEALife.Request.ServiceName;
        }
        
        /// <summary>
        /// Returns a fresh table for the four properties that have one-letter keys, either
        /// long-to-short or short-to-long. ProcessTimeMs and IsUserRegistered are left out because
        /// both forms write them under their full names.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> convertTable = new System.Collections.Generic.Dictionary<string, string>();
            // True gives property name to short key, such as "LoginId" to "L". False gives the
            // inverse, such as "L" to "LoginId". A repeated key would make Dictionary.Add throw
            // ArgumentException.
            if (isPropertyToShorten)
            {
                convertTable.Add("RequestTimeMs", "R");
                convertTable.Add("VersionTimeMs", "V");
                convertTable.Add("LoginId", "L");
                convertTable.Add("SessionId", "S");
            }
            else
            {
                convertTable.Add("R", "RequestTimeMs");
                convertTable.Add("V", "VersionTimeMs");
                convertTable.Add("L", "LoginId");
                convertTable.Add("S", "SessionId");
            }
            return convertTable;
        }
        
        /// <summary>
        /// Returns false with a default Request when the text does not yield a non-empty JSON
        /// object. Otherwise the result comes from the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RecoverEALife.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary parseDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A top-level array or scalar fails the IDictionary cast and becomes null. An empty
            // object such as "{}" has Count 0. Both count as a failed parse.
            if (parseDictionary == null || parseDictionary.Count == 0)
            {
                deserializedObject = new Shared.RecoverEALife.Request();
                return false;
            }
            return ParseJsonObject(parseDictionary, out deserializedObject, isShorten);
        }
        
        /// <summary>
        /// Always returns true. How a missing or mistyped key affects a field is left to
        /// BaseJsonDeserializer.ParseValue, so a true result does not mean every field was present.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RecoverEALife.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RecoverEALife.Request();
            // The short form reads "R", "V", "L" and "S". It still reads ProcessTimeMs and
            // IsUserRegistered by their full names, matching the keys EncodeJsonObject writes.
            if (isShorten)
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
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
        /// The dictionary from EncodeJsonObject goes straight to MiniJSON. A null request therefore
        /// serializes to an empty object.
        /// </summary>
        public static string EncodeJsonString(Shared.RecoverEALife.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RecoverEALife.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> encoded
                = new System.Collections.Generic.Dictionary<string, object>();
            // A null request gives an empty dictionary. Once serialized as "{}",
            // ParseJsonObject(string) reports it as false, not as a default request.
            if (deserializedObject == null)
            {
                return encoded;
            }
            if (isShorten)
            {
                // Numbers are written as invariant-culture strings, not as JSON numbers. For
                // example, RequestTimeMs 1234 becomes "R": "1234" in the short form and
                // "RequestTimeMs": "1234" in the full form.
                encoded.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are omitted rather than written as JSON null, so the key is absent
                // on the parsing side.
                if (deserializedObject.LoginId != null)
                {
                    encoded.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    encoded.Add("S", deserializedObject.SessionId);
                }
                // bool.ToString writes "True" or "False" whatever the culture argument, so the
                // value travels as text.
                encoded.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Same fields and null rules as the short branch, with every key spelled in full.
                encoded.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                encoded.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    encoded.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    encoded.Add("SessionId", deserializedObject.SessionId);
                }
                encoded.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return encoded;
        }
    }
}
