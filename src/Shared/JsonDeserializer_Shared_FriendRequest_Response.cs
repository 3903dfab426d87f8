/*
 * Converts a FriendRequest.Response to and from MiniJSON dictionaries and strings, using the same
 * base-field letters as the friend-list response. Instead of an array of friends it carries one
 * nested FriendInfo object. The string parse decodes the JSON and rejects anything that is not a
 * non-empty object before the dictionary parse fills a new Response. Encoding builds a dictionary
 * with the same keys and serializes it. The flag flows into the FriendInfo and UserMissionInfo
 * converters, so nested data uses the same scheme as the outer response.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendRequest_Response
	{
		/// <summary>
		/// Response converters report an empty service name; only the request converter returns
		/// one.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Maps the ten base fields between property names and letters, in the direction set by the
		/// flag. ErrorCode, FriendInfo and IsUserRegistered keep their full names and are not
		/// listed. Any letter added here must not repeat, because Dictionary.Add throws on a
		/// duplicate key.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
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

		public static bool ParseJsonObject(string jsonString, out FriendRequest.Response deserializedObject, bool isShorten = true)
		{
			IDictionary jsondecode = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// On failure the out parameter still receives a new default Response alongside false.
			if (jsondecode == null || jsondecode.Count == 0) {
				deserializedObject = new FriendRequest.Response();
				return false;
			}
			return ParseJsonObject(jsondecode, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. The flag decides whether the base fields are read under letters or
		/// full names, so it has to match the flag used when encoding.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out FriendRequest.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendRequest.Response();
			if (isShorten) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendRequest.ErrorCode>(d, "ErrorCode");
				// ParseClass reads a single nested object rather than an array, and isShorten is
				// forwarded so the FriendInfo's own keys follow the same scheme.
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<DataClass.FriendInfo> (d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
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
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendRequest.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<DataClass.FriendInfo> (d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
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

		public static string EncodeJsonString(FriendRequest.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary. Otherwise enums are written by name, and
		/// numbers and booleans as invariant-culture text; for example, a ResponseTimeMs of 1500
		/// becomes "1500".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(FriendRequest.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return d;
			}
			if (isShorten) {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null FriendInfo is left out. Otherwise the nested converter turns it into its
				// own dictionary, so the JSON holds a nested object rather than a string.
				if (deserializedObject.FriendInfo != null) {
					d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				}
				// Null strings are omitted rather than written as null, so readers of the JSON can
				// find P, K or A absent.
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
				// The mission array entry is added without a null check, unlike FriendInfo above;
				// EncodeArray receives the same flag for its elements.
				d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				// The full-name branch writes the same fields in the same order, with property
				// names in place of the letters.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.FriendInfo != null) {
					d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				}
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
