/*
 * Converts a FriendRequest.Request to and from MiniJSON dictionaries and strings. When shortened
 * it uses one-letter keys for RequestTimeMs, VersionTimeMs, LoginId and SessionId, and property
 * names otherwise. The flow matches the response converters: decode, reject input that is not a
 * non-empty object, then read field by field; or build a dictionary and serialize it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendRequest_Request
	{
		/// <summary>
		/// Unlike the response converters, which return an empty string, this returns the request
		/// type's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return FriendRequest.Request.ServiceName;
		}

		/// <summary>
		/// Only four fields have short forms; RequestId, ProcessTimeMs and IsUserRegistered keep
		/// their full names in both schemes. Letters are per type: here "R" and "L" stand for
		/// RequestTimeMs and LoginId, while the response converters use them for ResponseTimeMs and
		/// RequestLatency.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
			}
			else {
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out FriendRequest.Request deserializedObject, bool isShorten = true)
		{
			IDictionary jsondecode = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Input that is not an object, or is an empty one, gives false with a new default
			// Request in the out parameter.
			if (jsondecode == null || jsondecode.Count == 0) {
				deserializedObject = new FriendRequest.Request();
				return false;
			}
			return ParseJsonObject(jsondecode, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true; the isShorten value must match the one used when the dictionary was
		/// encoded, or the four shortened fields are looked up under the wrong keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out FriendRequest.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendRequest.Request();
			if (isShorten) {
				deserializedObject.RequestId = BaseJsonDeserializer.ParseValue<string>(d, "RequestId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs keeps its full key even when shortened, whereas the response
				// converters shorten it to "T".
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.RequestId = BaseJsonDeserializer.ParseValue<string>(d, "RequestId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(FriendRequest.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(FriendRequest.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null request encodes to an empty dictionary.
			if (deserializedObject == null) {
				return d;
			}
			if (isShorten) {
				// Null strings are omitted, so a request with no SessionId has no "S" key. Times
				// are always written as invariant-culture text, so a VersionTimeMs of 0 becomes
				// "0".
				if (deserializedObject.RequestId != null) {
					d.Add("RequestId", deserializedObject.RequestId.ToString());
				}
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add("L", deserializedObject.LoginId.ToString());
				}
				if (deserializedObject.SessionId != null) {
					d.Add("S", deserializedObject.SessionId.ToString());
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				if (deserializedObject.RequestId != null) {
					d.Add("RequestId", deserializedObject.RequestId.ToString());
				}
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add("LoginId", deserializedObject.LoginId.ToString());
				}
				if (deserializedObject.SessionId != null) {
					d.Add("SessionId", deserializedObject.SessionId.ToString());
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}

	}
}
