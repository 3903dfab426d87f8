/*
 * Converts MessageRemove requests to and from JSON in full or single-letter key style, carrying a
 * list of integer message ids alongside the session fields. ParseJsonObject(string) runs MiniJSON
 * and hands the dictionary to the IDictionary overload. EncodeJsonString serializes the dictionary
 * that EncodeJsonObject builds. MessageIds, ProcessTimeMs and IsUserRegistered keep their full
 * names in both styles, so only four keys change with isShorten.
 */
using Shared;
using Shared.MessageRemove;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_MessageRemove_Request
	{
		public static string GetServiceName()
		{
			return Request.ServiceName;
		}

		/// <summary>
		/// Uses the same letters as the MessageList request, so R, V, L and S name the same fields
		/// in both request types. Each letter must remain unique because Dictionary.Add throws on
		/// duplicates.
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
			// A non-object root fails the as cast, and an empty object is also refused. Either way
			// the caller gets false and a default Request.
			if (parsedJsonObject == null || parsedJsonObject.Count == 0)
			{
				deserializedObject = new Request();
				return false;
			}
			return ParseJsonObject(parsedJsonObject, out deserializedObject, isShorten); 
		}

		/// <summary>
		/// MessageIds is read with ParseArray&lt;int&gt; and no element converter, because its
		/// items are plain numbers rather than objects. The method returns true once every field
		/// has been read.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
        {
			deserializedObject = new Request();
			
			if (isShorten == true)
			{
				// The id list keeps its full key in both branches, so a short-key payload still
				// carries "MessageIds".
				deserializedObject.MessageIds = BaseJsonDeserializer.ParseArray<int>(d, "MessageIds");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.MessageIds = BaseJsonDeserializer.ParseArray<int>(d, "MessageIds");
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
        /// A null request gives an empty dictionary, which is serialized as "{}" and rejected by
        /// the string parse overload.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
        {

			var jsonDic = new Dictionary<string, object>();
			if (deserializedObject == null)
				return jsonDic;
		
			if (isShorten == true)
			{
				// The id list goes through EncodeArray without a converter or isShorten, since its
				// elements are plain ints. The numeric fields that follow are written as
				// invariant-culture strings, for example VersionTimeMs 42 becomes "42".
				jsonDic.Add("MessageIds", BaseJsonDeserializer.EncodeArray(deserializedObject.MessageIds));
				jsonDic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is omitted rather than written as a null value.
				// Other fields are always present.
				if (deserializedObject.LoginId != null)
					jsonDic.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					jsonDic.Add("S", deserializedObject.SessionId);
				jsonDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				jsonDic.Add("MessageIds", BaseJsonDeserializer.EncodeArray(deserializedObject.MessageIds));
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
