/*
 * Converts MessageList request objects to and from JSON using either full property names or
 * single-letter keys for the fields listed in GetConvertDictionary. ParseJsonObject(string) runs
 * MiniJSON and passes the resulting dictionary to the IDictionary overload. EncodeJsonString
 * serializes the dictionary that EncodeJsonObject builds. Both sides must use the same isShorten
 * value, because a payload encoded with short keys carries "R" and "L" rather than "RequestTimeMs"
 * and "LoginId".
 */
using Shared;
using Shared.MessageList;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_MessageList_Request
	{
		public static string GetServiceName()
		{
			return Request.ServiceName;
		}

		/// <summary>
		/// Maps long names to letters when isPropertyToShorten is true and letters back to long
		/// names otherwise. Only four properties are listed, so ProcessTimeMs and IsUserRegistered
		/// keep their full names in both styles, as the parse and encode branches below also do.
		/// Each letter must stay unique because Dictionary.Add throws on a repeated key.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var convertDic = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				convertDic.Add("RequestTimeMs", "R");
				convertDic.Add("VersionTimeMs", "V");
				convertDic.Add("LoginId", "L");
				convertDic.Add("SessionId", "S");
			}
			else
			{
				convertDic.Add("R", "RequestTimeMs");
				convertDic.Add("V", "VersionTimeMs");
				convertDic.Add("L", "LoginId");
				convertDic.Add("S", "SessionId");
			}
	
			return convertDic;
		}

		public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
		{
			var parsedJsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// The as cast gives null when the JSON root is not an object, such as an array. An
			// empty object "{}" is rejected as well, so the caller gets false and a default
			// Request instead of one filled from nothing.
			if (parsedJsonObject == null || parsedJsonObject.Count == 0)
			{
				deserializedObject = new Request();
				return false;
			}
			return ParseJsonObject(parsedJsonObject, out deserializedObject, isShorten); 
		}

		/// <summary>
		/// Returns true once the out value is built. Each field is read on its own through
		/// BaseJsonDeserializer.ParseValue, so what an absent or mistyped key produces depends on
		/// that helper.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
			deserializedObject = new Request();
			
			if (isShorten == true)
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

        public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null request gives an empty dictionary, which serializes to "{}" and is then rejected
        /// by the string ParseJsonObject overload.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
        {

			var jsonDic = new Dictionary<string, object>();
			if (deserializedObject == null)
				return jsonDic;
		
			if (isShorten == true)
			{				
				// Numbers and the flag are written as invariant-culture strings: RequestTimeMs
				// 1500 becomes "1500" whatever the current culture, and IsUserRegistered true
				// becomes "True". A null LoginId or SessionId is left out rather than written as a
				// null entry.
				jsonDic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
					jsonDic.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					jsonDic.Add("S", deserializedObject.SessionId);
				jsonDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				jsonDic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
					jsonDic.Add("LoginId", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					jsonDic.Add("SessionId", deserializedObject.SessionId);
				jsonDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			
			return jsonDic;
		}
	}
}
