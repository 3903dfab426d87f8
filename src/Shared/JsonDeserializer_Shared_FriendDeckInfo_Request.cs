/*
 * Converts a friend-deck request between its object form and a MiniJSON dictionary or string,
 * using either compact keys or full names as the isShorten flag chooses. Parsing turns the text
 * into a dictionary through MiniJSON, and the dictionary overload then copies each field out with
 * BaseJsonDeserializer. Encoding works the other way: it builds a dictionary, which
 * EncodeJsonString hands to MiniJSON. GetConvertDictionary lists only the fields whose keys are
 * shortened, so FriendId, ProcessTimeMs and IsUserRegistered keep their full names in both
 * layouts.
 */
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendDeckInfo_Request
	{
		public static string GetServiceName()
		{
			return FriendDeckInfo.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on every call. With true it maps full names to one-letter keys, for
		/// example "LoginId" to "L"; with false it maps the letters back. Only the four shortened
		/// fields appear, so a lookup for "FriendId" misses in both directions.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dictionary = new Dictionary<string, string>();

			if(isPropertyToShorten)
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

		public static bool ParseJsonObject(string jsonString, out Shared.FriendDeckInfo.Request deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Text that doesn't deserialize to a dictionary and an empty object such as "{}" both
			// return false. The out value is still a new default request, so callers never receive
			// null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendDeckInfo.Request();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, because every field is read whether or not its key is present.
		/// isShorten only chooses which names are looked up, so reading a short-form payload with
		/// isShorten false looks for "RequestTimeMs" and never sees the "R", "V", "L" or "S"
		/// entries.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendDeckInfo.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendDeckInfo.Request();
			
			if(isShorten)
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<string>(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<string>(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.FriendDeckInfo.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendDeckInfo.Request deserializedObject, bool isShorten = true)
		{
			var ret = new Dictionary<string, object>();

			// A null request yields an empty dictionary, which EncodeJsonString turns into "{}";
			// parsing that text back returns false.
			if(deserializedObject == null)
			{
				return ret;
			}

			if(isShorten)
			{
				// Reference fields are left out when null. The three longs and the bool are always
				// written, as invariant-culture strings: a RequestTimeMs of 1500 becomes "1500"
				// under "R", and IsUserRegistered true becomes "True".
				if(deserializedObject.FriendId != null)
					ret.Add("FriendId", deserializedObject.FriendId);
				ret.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
					ret.Add("L", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					ret.Add("S", deserializedObject.SessionId);
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.FriendId != null)
					ret.Add("FriendId", deserializedObject.FriendId);
				ret.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
					ret.Add("LoginId", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					ret.Add("SessionId", deserializedObject.SessionId);
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return ret;
		}
	}
}
