/*
 * Converts GachaRoom UseWebSocket requests between Request objects and MiniJSON dictionaries or
 * strings. ParseJsonObject(string) deserializes text and passes the dictionary to the overload
 * that fills a new Request. EncodeJsonObject builds the dictionary that EncodeJsonString
 * serializes. The isShorten flag renames RequestTimeMs, VersionTimeMs, LoginId and SessionId to R,
 * V, L and S, and encode and parse must agree on it for the keys to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_GachaRoom_UseWebSocket_Request
	{
		/// <summary>
		/// Takes the name from the Request type's ServiceName member, so this mapper holds no copy
		/// of its own.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.GachaRoom.UseWebSocket.Request.ServiceName;
		}
		
		/// <summary>
		/// True gives long-to-short pairs and false the reverse, built fresh on each call. OwnerId,
		/// ProcessTimeMs and IsUserRegistered are not listed because they keep their full names in
		/// both styles.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dictionary = new Dictionary<string, string>();
		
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
        /// Text that is not a JSON object, or an object with no keys such as "{}", gives an empty
        /// Request and false.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.UseWebSocket.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.GachaRoom.UseWebSocket.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true after filling every field; it does not check whether any key was found,
        /// which is left to BaseJsonDeserializer.ParseValue.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.GachaRoom.UseWebSocket.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.GachaRoom.UseWebSocket.Request();

            // Only the R, V, L and S keys change between branches; the other three reads are the
            // same in both.
            if (isShorten)
            {
                deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<System.String>(d, "OwnerId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<System.String>(d, "OwnerId");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.GachaRoom.UseWebSocket.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.UseWebSocket.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            // Null input returns an empty dictionary, which the string parser would then answer
            // with false.
            if (deserializedObject == null)
                return d;
            
            if (isShorten)
            {
                // Null strings are omitted entirely rather than written as JSON null.
                if (deserializedObject.OwnerId != null)
                {
                    d.Add("OwnerId", deserializedObject.OwnerId);
                }
                // Int64 values become invariant-culture strings, e.g. 1234 becomes "1234", so the
                // output does not depend on the current culture.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                // The flag is written as the string "True" or "False", not as a JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.OwnerId != null)
                {
                    d.Add("OwnerId", deserializedObject.OwnerId);
                }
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
