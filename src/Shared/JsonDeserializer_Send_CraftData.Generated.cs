/*
 * Converts a Shared.CraftData.Request to and from the key-value dictionary that MiniJSON
 * serializes, using either short or full keys. Text enters through the string ParseJsonObject,
 * which deserializes it and passes a non-empty dictionary to the dictionary overload. That
 * overload fills six fields through BaseJsonDeserializer.ParseValue. Encoding runs the other way:
 * EncodeJsonString wraps EncodeJsonObject, which writes the same six fields. No state is kept
 * between calls, but a round trip works only when both sides pass the same isShorten value,
 * because the short form reads R, V, L and S where the full form reads the full names.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.CraftData;

namespace Shared
{
    /// <summary>
    /// Static converter for Shared.CraftData.Request. It has the same session fields and short keys
    /// as the EquipDeck request, but carries no payload of its own.
    /// </summary>
    public static class JsonDeserializer_Shared_CraftData_Request
    {
        public static string GetServiceName()
        {
            return Shared.CraftData.Request.ServiceName;
        }

        /// <summary>
        /// This map must stay in step with the literal keys in the parse and encode methods below.
        /// Only R, V, L and S are shortened.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Each call builds a new dictionary, so a caller can change the result without
            // affecting later calls.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // True maps full name to short key and false maps the reverse. For example, with
            // false, looking up "S" gives "SessionId".
            if (isPropertyToShorten)
            {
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
        /// Returns false with a new empty Request when the text is not a JSON object or is an empty
        /// object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.CraftData.Request deserializedObject, bool isShorten = true)
        {
            // The as cast gives null for any result that is not a dictionary, such as a JSON array
            // or number, so that input takes the false branch below.
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                // C# requires the out parameter to be assigned on every path, so a fresh Request
                // is returned even on failure.
                deserializedObject = new Shared.CraftData.Request();
                return false;
            }
            else
            {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Always returns true. Missing keys are handled by ParseValue rather than rejected here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.CraftData.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.CraftData.Request();
            if (isShorten)
            {
                // ProcessTimeMs and IsUserRegistered are read under their full names even in short
                // mode, because the convert map has no entries for them.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.CraftData.Request deserializedObject, bool isShorten = true)
        {
            // isShorten is passed through, so the text uses the same key form as EncodeJsonObject.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null request encodes as an empty dictionary. Values are written as invariant-culture
        /// strings, and null LoginId or SessionId values are left out.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.CraftData.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Serialized, this empty dictionary becomes "{}", and the string ParseJsonObject
            // returns false for that text.
            if (deserializedObject == null)
            {
                return dictionary;
            }

            if (isShorten)
            {
                // For example, a RequestTimeMs of 1234 is stored as the string "1234" under "R",
                // not as a JSON number, so the parse side must accept string values.
                dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // A null string is left out rather than written as JSON null, so on parse the key
                // is simply absent.
                if (deserializedObject.LoginId != null)
                {
                    dictionary.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dictionary.Add("S", deserializedObject.SessionId);
                }
               // bool.ToString gives "True" or "False" with a capital letter, not JSON true or
               // false.
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-key branch writes the same six values in the same order. Only the four
                // session keys differ from the short branch.
                dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dictionary.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dictionary.Add("SessionId", deserializedObject.SessionId);
                }
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return dictionary;
        }
    }
}
