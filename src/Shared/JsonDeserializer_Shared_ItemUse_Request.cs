/*
 * Converts Shared.ItemUse.Request objects to and from MiniJSON dictionaries and JSON strings.
 * isShorten picks one-letter keys for RequestTimeMs, VersionTimeMs, LoginId and SessionId, or full
 * property names throughout. ItemNumber, ProcessTimeMs and IsUserRegistered keep their full names
 * in both modes. Parsing a string deserializes it and rejects anything that isn't a non-empty
 * object before filling a new request. Encoding builds the dictionary first, then serializes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    #region Shared.ItemUse.Request
    /// <summary>
    /// The short keys are R, V, L and S, the same letters and meanings used by the ItemList request
    /// mapping.
    /// </summary>
    public static class JsonDeserializer_Shared_ItemUse_Request
    {
        public static string GetServiceName()
        {
            return Shared.ItemUse.Request.ServiceName;
        }

        /// <summary>
        /// Returns a new dictionary each time. True maps property to short key (LoginId to L);
        /// false maps the reverse. ItemNumber is absent because it is never renamed.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>();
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
        /// An empty object and a non-object result both yield a default Request and false. The out
        /// value is never null, so the return value is the only failure signal.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.ItemUse.Request deserializedObject, bool isShorten = true)
        {
            var hash = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (hash == null || hash.Count == 0)
            {
                deserializedObject = new Shared.ItemUse.Request();
                return false;
            }
            return ParseJsonObject(hash, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. It reads only the key set chosen by isShorten, so the flag must
        /// match the one used when encoding.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.ItemUse.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ItemUse.Request();
            if (isShorten)
            {
				// ItemNumber is read under its full name in both branches.
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.ItemUse.Request deserializedObject, bool isShorten = true)
        {
            var hash = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(hash);
        }

        /// <summary>
        /// A null request gives an empty dictionary. Numbers and booleans become invariant-culture
        /// strings, so ItemNumber 3 is written as "3" and IsUserRegistered false as "False".
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.ItemUse.Request deserializedObject, bool isShorten = true)
        {
            var hash = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return hash;
            }
            if (isShorten)
            {
                hash.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                hash.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null LoginId or SessionId is left out rather than written as JSON null.
                if (deserializedObject.LoginId != null) {
                    hash.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    hash.Add("S", deserializedObject.SessionId);
                }
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                hash.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                hash.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    hash.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    hash.Add("SessionId", deserializedObject.SessionId);
                }
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return hash;
        }
    }
    #endregion
}
