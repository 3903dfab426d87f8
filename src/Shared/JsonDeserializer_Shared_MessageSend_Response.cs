/*
 * Converts the message-send response between a typed object and MiniJSON dictionaries or strings,
 * using either full property names or one-letter codes for ten of its fields. Parsing text goes
 * through Json.Deserialize and then the dictionary parse, and encoding builds a dictionary and
 * hands it to Json.Serialize. The mission list is delegated to the UserMissionInfo converter in
 * both directions. ErrorCode and IsUserRegistered keep their full key names whatever isShorten
 * says.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared {
public static class JsonDeserializer_Shared_MessageSend_Response {
	/// <summary>
	/// Returns an empty string rather than a name taken from MessageSend.
	/// </summary>
	public static string GetServiceName() {
		return string.Empty;
	}
	
	/// <summary>
	/// Long-to-short when isPropertyToShorten is true and short-to-long otherwise. Each call builds
	/// a new dictionary, so a caller may change it without affecting later calls. Letters must stay
	/// unique within a direction or Add throws.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
		var d = new Dictionary<string, string>();
		if (isPropertyToShorten) {
			d.Add("ServicePath", "P");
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
	/// Returns false only when the text does not give a non-empty dictionary; the out value is then
	/// a new default Response, not null.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out MessageSend.Response deserializedObject, bool isShorten = true) {
		var d = Json.Deserialize(jsonString) as IDictionary;
		if (d == null || d.Count == 0) {
			deserializedObject = new MessageSend.Response();
			return false;
		}
		
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	
	/// <summary>
	/// Always returns true. Each field is assigned from ParseValue, ParseEnum or ParseArray under
	/// the key chosen by isShorten, and a new Response is created first so the out parameter is set
	/// on every path.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out MessageSend.Response deserializedObject, bool isShorten = true) {
		deserializedObject = new MessageSend.Response();
		if (isShorten) {
			// ErrorCode is the MessageSend-specific enum, read under its full key in both forms,
			// while "B" carries the shared BaseSocketItem.BaseErrorCode.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<MessageSend.ErrorCode>(d, "ErrorCode");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// isShorten is passed to ParseArray together with the UserMissionInfo parser delegate.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<MessageSend.ErrorCode>(d, "ErrorCode");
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
	
	public static string EncodeJsonString(MessageSend.Response deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// Null input gives an empty dictionary. Otherwise the enum, number and bool fields are always
	/// written, and ServicePath, MessageKey and MessageArg are written only when non-null.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(MessageSend.Response deserializedObject, bool isShorten = true) {
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) {
			return d;
		}
		
		if (isShorten) {
			// Enum ToString gives the member name for a defined value and the number as text for
			// an undefined one.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			if (deserializedObject.ServicePath != null) {
				d.Add("P", deserializedObject.ServicePath);
			}
			// Longs are written with the invariant culture, so a latency of 25 becomes "25" under
			// any thread culture, and a NeedUpdateAsset of false becomes "False".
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
			// "M" is added even if UpdatedMissionInfos is null; its value comes from
			// BaseJsonDeserializer.EncodeArray with the UserMissionInfo encoder.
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
			d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			// IsUserRegistered uses the same full key in both branches, matching the key
			// ParseJsonObject reads.
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}

} // Shared
