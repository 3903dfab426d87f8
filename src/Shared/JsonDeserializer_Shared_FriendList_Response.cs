/*
 * Converts a FriendList.Response to and from MiniJSON dictionaries and strings in one of two key
 * schemes, chosen by a flag. In the shortened scheme the common base fields use one-letter keys.
 * In the full scheme every field uses its property name. The string parse decodes the JSON,
 * rejects anything that is not a non-empty object, and then hands the dictionary to the dictionary
 * parse. The string encode builds the dictionary and serializes it. The flag is passed down to the
 * FriendInfo and UserMissionInfo converters, so nested items use the same scheme, and a payload
 * must be parsed with the flag it was encoded with for the keys to line up.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendList_Response
	{
		/// <summary>
		/// Unlike the request converter, which returns FriendRequest.Request.ServiceName, this
		/// response converter reports an empty service name.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new dictionary on every call. With true it maps property names to letters
		/// ("ServicePath" to "P"), and with false it maps the other way ("P" to "ServicePath").
		/// Only the ten base fields appear here, because ErrorCode, FriendInfos, FriendReqCount,
		/// FriendReqExist and IsUserRegistered keep their full names in both schemes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				// Letters must stay unique within a branch, because Dictionary.Add throws
				// ArgumentException on a duplicate key.
				dictionary.Add("ServicePath", "P");
				dictionary.Add("RequestLatency", "L");
				dictionary.Add("ProcessDelayMs", "D");
				dictionary.Add("ProcessTimeMs", "T");
				dictionary.Add("ResponseTimeMs", "R");
				dictionary.Add("NeedUpdateAsset", "U");
				dictionary.Add("BaseErrorCode", "B");
				dictionary.Add("MessageKey", "K");
				dictionary.Add("MessageArg", "A");
				dictionary.Add("UpdatedMissionInfos", "M");
			}
			else {
				dictionary.Add("P", "ServicePath");
				dictionary.Add("L", "RequestLatency");
				dictionary.Add("D", "ProcessDelayMs");
				dictionary.Add("T", "ProcessTimeMs");
				dictionary.Add("R", "ResponseTimeMs");
				dictionary.Add("U", "NeedUpdateAsset");
				dictionary.Add("B", "BaseErrorCode");
				dictionary.Add("K", "MessageKey");
				dictionary.Add("A", "MessageArg");
				dictionary.Add("M", "UpdatedMissionInfos");
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out FriendList.Response deserializedObject, bool isShorten = true)
		{
			// The as-cast yields null when the decoded JSON is not an object, such as an array or
			// a bare number, and the check below treats that like an empty object.
			IDictionary jsondecode = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Even on failure the out parameter gets a new default Response, so callers receive an
			// object alongside false.
			if (jsondecode == null || jsondecode.Count == 0) {
				deserializedObject = new FriendList.Response();
				return false;
			}
			return ParseJsonObject(jsondecode, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, so only the string overload can report failure. Each base field is
		/// looked up under the key for the chosen scheme, so a dictionary built by
		/// EncodeJsonObject(x, true) has to be parsed with isShorten true as well.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out FriendList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendList.Response();
			if (isShorten) {
				// ErrorCode and the three friend-list keys read the same in both branches; only
				// the base fields from P to M switch between letters and full names.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendList.ErrorCode>(d, "ErrorCode");
				// isShorten is forwarded so each FriendInfo element is read with the same key
				// scheme as this response.
				deserializedObject.FriendInfos = BaseJsonDeserializer.ParseArray<DataClass.FriendInfo> (d, "FriendInfos", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendReqCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendReqCount");
				deserializedObject.FriendReqExist = BaseJsonDeserializer.ParseValue<bool>(d, "FriendReqExist");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo> (d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendList.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendInfos = BaseJsonDeserializer.ParseArray<DataClass.FriendInfo> (d, "FriendInfos", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendReqCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendReqCount");
				deserializedObject.FriendReqExist = BaseJsonDeserializer.ParseValue<bool>(d, "FriendReqExist");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo> (d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(FriendList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary, which EncodeJsonString serializes as an empty
		/// JSON object. Values are written as text: enums by name, and numbers and booleans with
		/// the invariant culture. For example, a RequestLatency of 42 becomes "42" and a true flag
		/// becomes "True".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(FriendList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return d;
			}
			if (isShorten) {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("FriendInfos", BaseJsonDeserializer.EncodeArray<DataClass.FriendInfo> (deserializedObject.FriendInfos, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				d.Add("FriendReqCount", deserializedObject.FriendReqCount.ToString(CultureInfo.InvariantCulture));
				d.Add("FriendReqExist", deserializedObject.FriendReqExist.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written, so a response with a null
				// ServicePath and a RequestLatency of 42 has no "P" key but does have "L" set to
				// "42".
				if (deserializedObject.ServicePath != null) {
					d.Add("P", deserializedObject.ServicePath.ToString());
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					d.Add("K", deserializedObject.MessageKey.ToString());
				}
				if (deserializedObject.MessageArg != null) {
					d.Add("A", deserializedObject.MessageArg.ToString());
				}
				// Unlike the nullable string fields, this entry is added whatever
				// UpdatedMissionInfos holds; its value comes from EncodeArray with the mission
				// converter and the same flag.
				d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("FriendInfos", BaseJsonDeserializer.EncodeArray<DataClass.FriendInfo> (deserializedObject.FriendInfos, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				d.Add("FriendReqCount", deserializedObject.FriendReqCount.ToString(CultureInfo.InvariantCulture));
				d.Add("FriendReqExist", deserializedObject.FriendReqExist.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null) {
					d.Add("ServicePath", deserializedObject.ServicePath.ToString());
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					d.Add("MessageKey", deserializedObject.MessageKey.ToString());
				}
				if (deserializedObject.MessageArg != null) {
					d.Add("MessageArg", deserializedObject.MessageArg.ToString());
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}

	}
}
