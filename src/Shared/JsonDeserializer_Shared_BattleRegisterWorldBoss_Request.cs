/*
 * Converts a world-boss registration Request between its typed form and MiniJSON dictionaries or
 * text, using either shortened keys or full-name keys. The string parser decodes text into an
 * IDictionary and passes it to the dictionary overload, which copies each field by key through
 * BaseJsonDeserializer. The encoder builds a Dictionary<string, object>, which EncodeJsonString
 * then serializes. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId have short keys;
 * DeckNo, BuffNumber, ProcessTimeMs and IsUserRegistered keep their full names in both forms.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared.BattleRegisterWorldBoss;
namespace Shared
{
    public static class JsonDeserializer_Shared_BattleRegisterWorldBoss_Request
    {
        public static string GetServiceName()
        {
            // Unlike the response converter, this returns the service name declared on Request.
            return Request.ServiceName;
        }

        /// <summary>
        /// Maps full names to one-letter keys when isPropertyToShorten is true, for example
        /// RequestTimeMs to R, and the reverse when it is false. ProcessTimeMs is not listed, so it
        /// has no short form.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string>        dict = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                dict.Add("RequestTimeMs", "R");
                dict.Add("VersionTimeMs", "V");
                dict.Add("LoginId", "L");
                dict.Add("SessionId", "S");
            }
            else
            {
                dict.Add("R", "RequestTimeMs");
                dict.Add("V", "VersionTimeMs");
                dict.Add("L", "LoginId");
                dict.Add("S", "SessionId");
            }

            return dict;
        }

        /// <summary>
        /// Returns false with an empty Request when the JSON holds an empty object or the text is
        /// not a JSON object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
        {
            // Any deserialized value that is not a dictionary, such as a JSON array, leaves d
            // null.
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An empty object returns false with a new Request, while the dictionary overload
            // itself never returns false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Builds a new Request from d and returns true without checking that any key exists.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Request();
            if (isShorten == true)
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo"); 
                // BuffNumber is read as an int array under its full name in both key forms.
                deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<int>(d, "BuffNumber"); 
                // The key R here, and RequestTimeMs in the other branch, must match the keys that
                // EncodeJsonObject writes in the same mode.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); 
                // ProcessTimeMs keeps its full name even in shortened form, in line with its
                // absence from GetConvertDictionary.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); 
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V"); 
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L"); 
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S"); 
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }
            else
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo"); 
                deserializedObject.BuffNumber = BaseJsonDeserializer.ParseArray<int>(d, "BuffNumber"); 
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs"); 
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); 
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs"); 
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); 
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId"); 
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); 
            }
            return true;
        }

        public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null Request returns an empty dictionary. Otherwise each branch adds every key once,
        /// since Add throws on a duplicate key.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten == true)
            {
                // Numbers are written as invariant-culture strings, so a deck number of 3 becomes
                // "3" rather than a JSON number.
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture)); 
                // The int array is passed to EncodeArray without a null check, unlike the strings
                // below.
                d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.BuffNumber)); 
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); 
                // A null LoginId or SessionId is left out instead of being written as null.
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId); 
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId); 
                }
                // Written as the text "True" or "False".
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            else
            {
                // Same fields and order as the shortened branch, but with full names as keys.
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture)); 
                d.Add("BuffNumber", BaseJsonDeserializer.EncodeArray(deserializedObject.BuffNumber)); 
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); 
                if (deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId); 
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId); 
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            return d;
        }
    }
}
