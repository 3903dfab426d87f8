/*
 * Converts EndlessAreaAddMessageList request objects to and from MiniJSON dictionaries and
 * strings, using either short wire keys or full property names. A string goes through MiniJSON
 * into an IDictionary, and the dictionary overload then fills a fresh Request field by field.
 * Encoding runs the other way: EncodeJsonObject builds the dictionary and EncodeJsonString
 * serializes it. The isShorten flag picks the key set and must match on both sides, since a
 * shortened payload read with full names finds none of its renamed keys.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using Shared.EndlessAreaAddMessageList;

namespace Shared
{
    public static class JsonDeserializer_Shared_EndlessAreaAddMessageList_Request
    {
        public static string GetServiceName()
        {
            return Shared.EndlessAreaAddMessageList.Request.ServiceName;
        }
        
        /// <summary>
        /// With true, the map goes from property name to short key ("LoginId" to "L"); with false
        /// it is the reverse map. ProcessTimeMs and IsUserRegistered are absent because the parse
        /// and encode methods write them under their full names in both modes.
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
        /// Returns false only when the text does not deserialize to a non-empty JSON object, for
        /// example "[]" or "{}". In that case the out value is a new, default Request rather than
        /// null.
        /// </summary>
        public static bool ParseJsonObject(
			string jsonString, out Shared.EndlessAreaAddMessageList.Request deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EndlessAreaAddMessageList.Request();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true and always creates a new Request, so a key missing from the
        /// dictionary leaves that field to whatever ParseValue yields for it.
        /// </summary>
        public static bool ParseJsonObject(
			System.Collections.IDictionary dictionary, out Shared.EndlessAreaAddMessageList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.EndlessAreaAddMessageList.Request();
			if( isShorten ) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "R");
// ProcessTimeMs and IsUserRegistered keep their long keys even in short mode, matching what
// EncodeJsonObject writes.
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
		
		/// <summary>
		/// Wraps EncodeJsonObject, so a null request becomes the serialized empty object.
		/// </summary>
		public static string EncodeJsonString(
			Shared.EndlessAreaAddMessageList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string,object> EncodeJsonObject (
			Shared.EndlessAreaAddMessageList.Request deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null request yields an empty dictionary instead of throwing.
			if( deserializedObject == null ) {return dict;}

			if( isShorten ) {
				// Numbers are stored as invariant-culture strings, so RequestTimeMs 1500 becomes
				// "R": "1500" whatever the current locale.
				dict.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
// Null strings are left out entirely rather than written as JSON null, so the key is absent from
// the output.
if (deserializedObject.LoginId != null) { dict.Add("L", deserializedObject.LoginId); }
if (deserializedObject.SessionId != null) { dict.Add("S", deserializedObject.SessionId); }
// bool.ToString with a format provider writes "True" or "False" as a string, not a JSON boolean.
dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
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
