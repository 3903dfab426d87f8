/*
 * Converts GachaRoom SendEvent requests between Request objects and MiniJSON dictionaries or
 * strings, in one of two key styles. ParseJsonObject(string) turns text into a dictionary and
 * hands it to the dictionary overload, which fills a new Request field by field through
 * BaseJsonDeserializer. EncodeJsonString and EncodeJsonObject go the other way, and
 * GetConvertDictionary describes the key renaming. The isShorten flag decides whether
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId travel as R, V, L and S; every other field
 * keeps its full name in both styles. Encode and parse must use the same flag value, because a key
 * written as "R" is never read by the long branch, and the reverse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_GachaRoom_SendEvent_Request
	{
		/// <summary>
		/// Reads the ServiceName member of the Request type instead of holding its own copy, so a
		/// change there reaches callers of this mapper too.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.GachaRoom.SendEvent.Request.ServiceName;
		}
		
		/// <summary>
		/// Builds a new map on each call: true maps long to short (RequestTimeMs to R), false maps
		/// short to long (R to RequestTimeMs). Only the four renamed fields appear; OwnerId,
		/// ProcessTimeMs and the others are absent because their keys never change. Adding a
		/// shortened field means editing both branches here and both branches of the parse and
		/// encode methods below.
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
        /// Returns false with an empty Request when the text does not deserialize to a JSON object,
        /// e.g. "[1]", or when the object has no keys, e.g. "{}"; otherwise it returns the
        /// dictionary overload's result.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.SendEvent.Request deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.GachaRoom.SendEvent.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true whenever it runs to the end, so the result does not show whether particular
        /// keys were present or well formed; that handling belongs to BaseJsonDeserializer's
        /// ParseValue and ParseEnum.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.GachaRoom.SendEvent.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.GachaRoom.SendEvent.Request();

            // The branches differ only in the keys of the four renamed fields; OwnerId, both
            // enums, Message, ProcessTimeMs and IsUserRegistered are read under the same key in
            // each.
            if (isShorten)
            {
                deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<System.String>(d, "OwnerId");
                deserializedObject.GachaActionType = BaseJsonDeserializer.ParseEnum<GachaActionType>(d, "GachaActionType");
                deserializedObject.EmotionLogType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "EmotionLogType");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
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
                deserializedObject.GachaActionType = BaseJsonDeserializer.ParseEnum<GachaActionType>(d, "GachaActionType");
                deserializedObject.EmotionLogType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "EmotionLogType");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.GachaRoom.SendEvent.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null Request yields an empty dictionary, and ParseJsonObject(string) reports false for
        /// that same empty object.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.SendEvent.Request deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null)
                return d;
            
            // Keys inside a branch must stay distinct: Dictionary.Add throws ArgumentException on
            // a repeated key, so a new field cannot reuse a letter such as R.
            if (isShorten)
            {
                // Null strings are left out instead of being written as JSON null, so the key is
                // simply missing from the output.
                if (deserializedObject.OwnerId != null)
                {
                    d.Add("OwnerId", deserializedObject.OwnerId);
                }
                // Enums are written by member name through ToString; a value with no named member
                // comes out as its number in text.
                d.Add("GachaActionType", deserializedObject.GachaActionType.ToString());
                d.Add("EmotionLogType", deserializedObject.EmotionLogType.ToString());
                if (deserializedObject.Message != null)
                {
                    d.Add("Message", deserializedObject.Message);
                }
                // Numbers are stored as strings formatted with the invariant culture, so 1234
                // always encodes as "1234" and negatives use "-" whatever the machine's culture.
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
                // bool.ToString gives the string "True" or "False", not a JSON true or false
                // literal.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.OwnerId != null)
                {
                    d.Add("OwnerId", deserializedObject.OwnerId);
                }
                d.Add("GachaActionType", deserializedObject.GachaActionType.ToString());
                d.Add("EmotionLogType", deserializedObject.EmotionLogType.ToString());
                if (deserializedObject.Message != null)
                {
                    d.Add("Message", deserializedObject.Message);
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
