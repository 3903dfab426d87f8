/*
 * Converts secure-session-ticket request objects to and from MiniJSON dictionaries and JSON text.
 * An isShorten flag chooses between short keys R, V, L and S for the four shared timing and
 * identity fields, or full property names throughout. The string parse and encode methods only
 * wrap the dictionary versions, so both directions rely on the same key literals.
 * GetConvertDictionary exposes those four renamings as a standalone lookup.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_NortatorSecureSessionTicket_Request
	{
        public static string GetServiceName()
        {
            return Shared.NortatorSecureSessionTicket.Request.ServiceName;
        }

        /// <summary>
        /// Returns a new map of the four renamed properties, running from full name to short key
        /// when the flag is true and the other way when it is false. SecureSessionTicket, MemberNo,
        /// ProcessTimeMs and IsUserRegistered are never renamed, so they are absent from both
        /// directions.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>() ;
            if (isPropertyToShorten == true)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary>
        /// Text that deserializes to something other than an object, or to an empty object, gives
        /// false and a default request instead of a null out value.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.NortatorSecureSessionTicket.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.NortatorSecureSessionTicket.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
            
        }

		/// <summary>
		/// Builds the request from d and returns true for any dictionary passed in. Only the four
		/// renamed fields differ between the branches; the other reads use identical keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.NortatorSecureSessionTicket.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.NortatorSecureSessionTicket.Request();

            if (isShorten == true)
            {
                deserializedObject.SecureSessionTicket = Shared.BaseJsonDeserializer.ParseValue<string>(d, "SecureSessionTicket");
                // MemberNo is read as a 64-bit value, the same width as the time fields.
                deserializedObject.MemberNo = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "MemberNo");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
            else
            {
                deserializedObject.SecureSessionTicket = Shared.BaseJsonDeserializer.ParseValue<string>(d, "SecureSessionTicket");
                deserializedObject.MemberNo = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "MemberNo");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Serializes with the same flag, so a round trip through ParseJsonObject needs matching
        /// isShorten values on both sides.
        /// </summary>
        public static string EncodeJsonString(Shared.NortatorSecureSessionTicket.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(Shared.JsonDeserializer_Shared_NortatorSecureSessionTicket_Request.EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for a null request; encoding that gives "{}", which the
        /// string parser then rejects.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.NortatorSecureSessionTicket.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dicObject = new Dictionary<string, object>() ;
            
            
            if (deserializedObject == null)
            {
                return dicObject;
            }

            if (isShorten == true)
            {
                // Optional strings are added only when they are not null, so a missing key on
                // input and a null on output correspond.
                if (deserializedObject.SecureSessionTicket != null)
                {
                    dicObject.Add("SecureSessionTicket", deserializedObject.SecureSessionTicket);
                }
                // MemberNo 42 is written as "MemberNo": "42" in both branches, because this key is
                // not shortened.
                dicObject.Add("MemberNo", deserializedObject.MemberNo.ToString(CultureInfo.InvariantCulture));
                // Time values are turned into invariant-culture strings, so they serialize as JSON
                // strings rather than JSON numbers.
                dicObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dicObject.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dicObject.Add("S", deserializedObject.SessionId);
                }
                // Written as the string "True" or "False".
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }
            else
            {
                if (deserializedObject.SecureSessionTicket != null)
                {
                    dicObject.Add("SecureSessionTicket", deserializedObject.SecureSessionTicket);
                }
                dicObject.Add("MemberNo", deserializedObject.MemberNo.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dicObject.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dicObject.Add("SessionId", deserializedObject.SessionId);
                }
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            
            return dicObject;
        }

	}

}
