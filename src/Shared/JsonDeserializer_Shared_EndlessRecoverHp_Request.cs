/*
 * Converts EndlessRecoverHp request objects to and from MiniJSON dictionaries and JSON text, using
 * short or full keys. ParseJsonObject(string) deserializes the text and passes a non-empty
 * dictionary to the dictionary overload, which fills a fresh Request. EncodeJsonObject builds the
 * dictionary and EncodeJsonString serializes it. The key layout matches the
 * EndlessAreaAddMessageList request class field for field, and only the Request type and service
 * name differ.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.EndlessRecoverHp;

namespace Shared
{
    public static class JsonDeserializer_Shared_EndlessRecoverHp_Request
    {
        public static string GetServiceName()
        {
            // The service name comes from the Request type itself, so this class needs no constant
            // of its own.
            return Shared.EndlessRecoverHp.Request.ServiceName;
        }
        
        /// <summary>
        /// Gives name-to-short-key pairs when true and short-key-to-name pairs when false. Only
        /// four properties are renamed, and ProcessTimeMs and IsUserRegistered keep their full
        /// names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            dic.Add("RequestTimeMs", "R");
            dic.Add("VersionTimeMs", "V");
            dic.Add("LoginId", "L");
            dic.Add("SessionId", "S");
            }
            else
            {
            dic.Add("R", "RequestTimeMs");
            dic.Add("V", "VersionTimeMs");
            dic.Add("L", "LoginId");
            dic.Add("S", "SessionId");
            }
            
            return dic;
        }

        /// <summary>
        /// Returns false for text that does not deserialize to a non-empty JSON object, such as
        /// "{}" or "[]". It still sets a new Request, so callers never receive null.
        /// </summary>
        public static bool ParseJsonObject(
			string jsonString, out Shared.EndlessRecoverHp.Request deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EndlessRecoverHp.Request();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Never fails: it returns true with a new Request whether or not the expected keys are
        /// present.
        /// </summary>
        public static bool ParseJsonObject(
			System.Collections.IDictionary dictionary, out Shared.EndlessRecoverHp.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.EndlessRecoverHp.Request();
			if( isShorten ) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "R");
// ProcessTimeMs and IsUserRegistered are read under their long names even in short mode.
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "V");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(dictionary, "L");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(dictionary, "S");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(dictionary, "IsUserRegistered");
			}
			else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "RequestTimeMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "VersionTimeMs");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(dictionary, "LoginId");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(dictionary, "SessionId");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(dictionary, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(
			Shared.EndlessRecoverHp.Request deserializedObject, bool isShorten = true)
		{
			// Serializes the dictionary built by EncodeJsonObject, so a null request gives an
			// empty object.
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string,object> EncodeJsonObject (
			Shared.EndlessRecoverHp.Request deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null request returns an empty dictionary.
			if( deserializedObject == null ) {return dict;}

			if( isShorten ) {
				// Longs are written as invariant-culture strings: VersionTimeMs 42 becomes "V":
				// "42".
				dict.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
// LoginId and SessionId are only added when non-null, so a null string leaves its key out of the
// output.
if (deserializedObject.LoginId != null) { dict.Add("L", deserializedObject.LoginId); }
if (deserializedObject.SessionId != null) { dict.Add("S", deserializedObject.SessionId); }
// IsUserRegistered is written as the string "True" or "False" under its full name.
dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				// Full-name branch: the same fields as the short branch, each under its property
				// name.
				dict.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
if (deserializedObject.LoginId != null) { dict.Add("LoginId", deserializedObject.LoginId); }
if (deserializedObject.SessionId != null) { dict.Add("SessionId", deserializedObject.SessionId); }
dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dict;
		}
    }
}
