/*
 * Converts a PurchaseEmblem request between the message object and MiniJSON data, in either
 * direction. The string parser deserializes the text and hands the resulting dictionary to the
 * dictionary parser. The string encoder serializes whatever the dictionary encoder builds. In both
 * directions, the isShorten flag picks between one-letter keys and full names for four fields, and
 * GetConvertDictionary exposes that same mapping. Text encoded with one flag value only parses
 * back correctly with the same flag value.
 */
namespace Shared
{
    /// <summary>
    /// Converts PurchaseEmblem requests. These carry login and session identifiers instead of the
    /// response timing and error fields.
    /// </summary>
    public static class JsonDeserializer_Shared_PurchaseEmblem_Request
    {
        public static string GetServiceName()
        {
            // Unlike the response converters, the request names its service through
            // PurchaseEmblem.Request.ServiceName.
            return Shared.PurchaseEmblem.Request.ServiceName;
        }

        /// <summary>
        /// The keys "R" and "L" mean RequestTimeMs and LoginId here, but ResponseTimeMs and
        /// RequestLatency in the response maps. A single lookup table shared across message types
        /// would mix them up.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on every call, so a caller can change the returned map
            // without affecting later calls.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            // Only four fields are renamed. EmblemIndex, ProcessTimeMs and IsUserRegistered use
            // the same key in both modes, so they appear in neither map.
            if (isPropertyToShorten)
            {
                dic.Add("RequestTimeMs", "R");
                dic.Add("VersionTimeMs", "V");
                dic.Add("LoginId", "L");
                dic.Add("SessionId", "S");
            }
            else
            {
                // The reverse map holds the same four pairs with key and value swapped. For
                // example, "L" maps back to "LoginId", so a lookup in one map followed by a lookup
                // in the other returns the starting key.
                dic.Add("R", "RequestTimeMs");
                dic.Add("V", "VersionTimeMs");
                dic.Add("L", "LoginId");
                dic.Add("S", "SessionId");
            }

            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.PurchaseEmblem.Request deserializedObject, bool isShorten = true)
        {
            // The "as" cast turns a root that is valid JSON but not an object, such as an array or
            // a bare number, into null rather than throwing.
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A null result from unparseable JSON returns false here, as in
            // the response converters.
            if (d == null || d.Count == 0) {
                // The out parameter must be assigned on every path, so a failed parse still hands
                // the caller a fresh default Request alongside false, never null.
                deserializedObject = new Shared.PurchaseEmblem.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.PurchaseEmblem.Request deserializedObject, bool isShorten = true)
        {
            // The object is created before any key is read, so this overload always hands back a
            // non-null Request.
            deserializedObject = new Shared.PurchaseEmblem.Request();

            // True reads "R", "V", "L" and "S". False reads the full names.
            if (isShorten)
            {
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                // ProcessTimeMs has no short form in requests, so it is read under its full name
                // in both modes. The response maps it to "T".
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            // Success does not depend on which keys were present. Only the string overload can
            // report false.
            return true;
        }

        public static string EncodeJsonString(Shared.PurchaseEmblem.Request deserializedObject, bool isShorten = true)
        {
            // A null request encodes as "{}", and the string parser returns false for that text.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.PurchaseEmblem.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();

            // A null request yields an empty dictionary instead of an exception.
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Numbers are written as invariant-culture strings rather than JSON numbers. For
                // example, EmblemIndex 1234567 becomes "1234567", with no group separators
                // whatever the device locale is.
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // LoginId and SessionId are left out when null, so the receiver sees a missing key
                // rather than an empty value.
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }

                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }

                // bool.ToString writes "True" or "False", with a capital first letter, rather than
                // JSON true or false.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // This branch writes the same seven fields with the same null checks. Only the
                // four key names differ from the shortened branch.
                d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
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

            return d;
        }

    }
}
