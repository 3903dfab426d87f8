/*
 * Converts the all-send message request and response between typed objects and MiniJSON
 * dictionaries or strings. Each can use a long-key form with property names or a short-key form
 * that swaps selected names for one-letter codes. Each class pairs a name map with parse and
 * encode paths. The string parse deserializes text and hands a dictionary to the dictionary parse,
 * and the string encode serializes what the dictionary encode builds. Both paths branch on the
 * same isShorten flag, so a payload encoded with one setting must be parsed with the same setting
 * for its shortened keys to be found.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared {
/// <summary>
/// Request side. The short keys it reads and writes are exactly the four listed in
/// GetConvertDictionary, while Message, ProcessTimeMs and IsUserRegistered keep their full names in
/// both forms.
/// </summary>
public static class JsonDeserializer_Shared_MessageAllSend_Request {
	public static string GetServiceName() {
		return MessageAllSend.Request.ServiceName;
	}
	
	/// <summary>
	/// Returns a fresh map on each call: long-to-short when isPropertyToShorten is true and
	/// short-to-long otherwise, so the two results are inverses. For example, "LoginId" maps to "L"
	/// in one and "L" back to "LoginId" in the other. Keys must stay distinct, since Dictionary.Add
	/// throws ArgumentException on a duplicate.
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
	
	/// <summary>
	/// Returns false only when the text does not yield a non-empty JSON object. The out value is
	/// then a new default Request rather than null, so callers can read it either way.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out MessageAllSend.Request deserializedObject, bool isShorten = true) {
		var d = Json.Deserialize(jsonString) as IDictionary;
		// The as cast turns any deserialized value that is not a dictionary, such as an array or a
		// number, into null. An object with no members is rejected the same way.
		if (d == null || d.Count == 0) {
			deserializedObject = new MessageAllSend.Request();
			return false;
		}
		
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	
	/// <summary>
	/// Always returns true and fills every field from the dictionary, choosing short or full key
	/// names by isShorten. How absent keys are treated rests on BaseJsonDeserializer.ParseValue,
	/// whose result is assigned as is.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out MessageAllSend.Request deserializedObject, bool isShorten = true) {
		deserializedObject = new MessageAllSend.Request();
		if (isShorten) {
			// Only R, V, L and S are shortened here. The other keys use the same names as the long
			// branch, matching what EncodeJsonObject writes.
			deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}
	
	/// <summary>
	/// Serializes whatever EncodeJsonObject returns, so a null request becomes an empty JSON object
	/// "{}".
	/// </summary>
	public static string EncodeJsonString(MessageAllSend.Request deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// Builds the wire dictionary for a request. A null request yields an empty dictionary instead
	/// of an exception.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(MessageAllSend.Request deserializedObject, bool isShorten = true) {
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) {
			return d;
		}
		
		if (isShorten) {
			// Null strings are left out rather than written as null, so a reader sees the key as
			// absent.
			if (deserializedObject.Message != null) {
				d.Add("Message", deserializedObject.Message);
			}
			// Numbers and booleans are written as invariant-culture strings, not JSON numbers. A
			// RequestTimeMs of 1500 becomes "1500" and an IsUserRegistered of true becomes "True",
			// whatever the thread culture.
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
			if (deserializedObject.Message != null) {
				d.Add("Message", deserializedObject.Message);
			}
			d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
			if (deserializedObject.SessionId != null) {
				d.Add("SessionId", deserializedObject.SessionId);
			}
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}

/// <summary>
/// Response side. Its map covers ten fields, while ErrorCode and IsUserRegistered are read and
/// written under their full names in both forms. GetServiceName returns an empty string here, not a
/// service name.
/// </summary>
public static class JsonDeserializer_Shared_MessageAllSend_Response {
	public static string GetServiceName() {
		return string.Empty;
	}
	
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
		var d = new Dictionary<string, string>();
		if (isPropertyToShorten) {
			d.Add("ServicePath", "P");
			// "L" here stands for RequestLatency, while the request map uses "L" for LoginId, so a
			// short key only has meaning together with the message direction it belongs to.
			d.Add("RequestLatency", "L");
			d.Add("ProcessDelayMs", "D");
			d.Add("ProcessTimeMs", "T");
			d.Add("ResponseTimeMs", "R");
			d.Add("NeedUpdateAsset", "U");
			d.Add("BaseErrorCode", "B");
			d.Add("MessageKey", "K");
			d.Add("MessageArg", "A");
			d.Add("UpdatedMissionInfos", "M");
		} else {
			d.Add("P", "ServicePath");
			d.Add("L", "RequestLatency");
			d.Add("D", "ProcessDelayMs");
			d.Add("T", "ProcessTimeMs");
			d.Add("R", "ResponseTimeMs");
			d.Add("U", "NeedUpdateAsset");
			d.Add("B", "BaseErrorCode");
			d.Add("K", "MessageKey");
			d.Add("A", "MessageArg");
			d.Add("M", "UpdatedMissionInfos");
		}
		return d;
	}
	
	/// <summary>
	/// Same contract as the request overload. It returns false with a new default Response when the
	/// text is not a non-empty JSON object, and otherwise returns the dictionary overload's result.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out MessageAllSend.Response deserializedObject, bool isShorten = true) {
		var d = Json.Deserialize(jsonString) as IDictionary;
		if (d == null || d.Count == 0) {
			deserializedObject = new MessageAllSend.Response();
			return false;
		}
		
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	
	public static bool ParseJsonObject(IDictionary d, out MessageAllSend.Response deserializedObject, bool isShorten = true) {
		deserializedObject = new MessageAllSend.Response();
		if (isShorten) {
			// ErrorCode uses the same key in both branches and is parsed as a
			// MessageAllSend.ErrorCode enum, while "B" holds the shared
			// BaseSocketItem.BaseErrorCode.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<MessageAllSend.ErrorCode>(d, "ErrorCode");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// The mission list goes through ParseArray with the UserMissionInfo parser as a
			// delegate, and isShorten is passed along with it.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<MessageAllSend.ErrorCode>(d, "ErrorCode");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}
	
	public static string EncodeJsonString(MessageAllSend.Response deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// A null response gives an empty dictionary. Otherwise every non-string field is always
	/// present, and ServicePath, MessageKey and MessageArg are present only when non-null.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(MessageAllSend.Response deserializedObject, bool isShorten = true) {
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) {
			return d;
		}
		
		if (isShorten) {
			// Enums are written by ToString, which gives the member name for a defined value and
			// the number as text for an undefined one.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			if (deserializedObject.ServicePath != null) {
				d.Add("P", deserializedObject.ServicePath);
			}
			d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("B", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null) {
				d.Add("K", deserializedObject.MessageKey);
			}
			if (deserializedObject.MessageArg != null) {
				d.Add("A", deserializedObject.MessageArg);
			}
			// The "M" entry is added even when the list is null; what it holds then depends on
			// BaseJsonDeserializer.EncodeArray.
			d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		} else {
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			if (deserializedObject.ServicePath != null) {
				d.Add("ServicePath", deserializedObject.ServicePath);
			}
			d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null) {
				d.Add("MessageKey", deserializedObject.MessageKey);
			}
			if (deserializedObject.MessageArg != null) {
				d.Add("MessageArg", deserializedObject.MessageArg);
			}
			// Same list encoding under the full key, with isShorten (false here) passed to
			// EncodeArray alongside the element encoder.
			d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}

} // Shared
