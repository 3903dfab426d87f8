/*
 * Converts a message-read request between a typed object and MiniJSON dictionaries or strings,
 * using either full property names or one-letter codes for RequestTimeMs, VersionTimeMs, LoginId
 * and SessionId. The string parse forwards a non-empty deserialized object to the dictionary
 * parse, and the string encode serializes the dictionary encode's output. The isShorten flag must
 * match on both ends for the shortened keys to line up.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared {
public static class JsonDeserializer_Shared_MessageRead_Request {
	public static string GetServiceName() {
		return MessageRead.Request.ServiceName;
	}
	
	/// <summary>
	/// Returns a new map on each call, and the two directions are inverses: for example,
	/// "SessionId" maps to "S" and "S" maps back to "SessionId".
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
		var d = new Dictionary<string, string>();
		if (isPropertyToShorten) {
			d.Add("RequestTimeMs", "R");
			d.Add("VersionTimeMs", "V");
			d.Add("LoginId", "L");
			d.Add("SessionId", "S");
		} else {
			d.Add("R", "RequestTimeMs");
			d.Add("V", "VersionTimeMs");
			d.Add("L", "LoginId");
			d.Add("S", "SessionId");
		}
		return d;
	}
	
	public static bool ParseJsonObject(string jsonString, out MessageRead.Request deserializedObject, bool isShorten = true) {
		var d = Json.Deserialize(jsonString) as IDictionary;
		// A result that is not a dictionary (array, number, string) or an empty object returns
		// false with a default Request in the out parameter.
		if (d == null || d.Count == 0) {
			deserializedObject = new MessageRead.Request();
			return false;
		}
		
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	
	public static bool ParseJsonObject(IDictionary d, out MessageRead.Request deserializedObject, bool isShorten = true) {
		deserializedObject = new MessageRead.Request();
		if (isShorten) {
			// MessageId is parsed as an int under its full name in both branches; only R, V, L and
			// S change with isShorten.
			deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			deserializedObject.MessageId = BaseJsonDeserializer.ParseValue<int>(d, "MessageId");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}
	
	public static string EncodeJsonString(MessageRead.Request deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// Null input gives an empty dictionary. MessageId and the time fields are written as
	/// invariant-culture strings, so a MessageId of 42 becomes "42", and LoginId and SessionId are
	/// left out when null.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(MessageRead.Request deserializedObject, bool isShorten = true) {
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) {
			return d;
		}
		
		if (isShorten) {
			d.Add("MessageId", deserializedObject.MessageId.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.LoginId != null) {
				d.Add("L", deserializedObject.LoginId);
			}
			if (deserializedObject.SessionId != null) {
				d.Add("S", deserializedObject.SessionId);
			}
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		} else {
			d.Add("MessageId", deserializedObject.MessageId.ToString(CultureInfo.InvariantCulture));
			d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
			if (deserializedObject.SessionId != null) {
				d.Add("SessionId", deserializedObject.SessionId);
			}
			// The key set in each branch is fixed and distinct; adding a field under an existing
			// key would make Dictionary.Add throw.
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}

} // Shared
