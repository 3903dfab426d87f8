/*
 * Converts the base socket response between its object form and MiniJSON text, using one-letter
 * keys or full property names depending on isShorten. Parsing reads each field through
 * BaseJsonDeserializer and hands the mission list to the UserMissionInfo converter. isShorten is
 * passed down so that nested items use the same key mode. Encoding mirrors this through
 * EncodeArray. These short names belong to this type alone: here 'L' is RequestLatency and 'R' is
 * ResponseTimeMs, unlike in the request map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_BaseSocketItem_BaseResponse
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		//! dictionary(key:原名 , value:短縮名)
		//! isPropertyToShorten: プロパティ圧縮ならtrue, 非圧縮ならfalseを指定
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
				returnDictionary.Add("ServicePath", "P");
				returnDictionary.Add("RequestLatency", "L");
				returnDictionary.Add("ProcessDelayMs", "D");
				returnDictionary.Add("ProcessTimeMs", "T");
				returnDictionary.Add("ResponseTimeMs", "R");
				returnDictionary.Add("NeedUpdateAsset", "U");
				returnDictionary.Add("BaseErrorCode", "B");
				returnDictionary.Add("MessageKey", "K");
				returnDictionary.Add("MessageArg", "A");
				returnDictionary.Add("UpdatedMissionInfos", "M");
			} else {
				returnDictionary.Add("P", "ServicePath");
				returnDictionary.Add("L", "RequestLatency");
				returnDictionary.Add("D", "ProcessDelayMs");
				returnDictionary.Add("T", "ProcessTimeMs");
				returnDictionary.Add("R", "ResponseTimeMs");
				returnDictionary.Add("U", "NeedUpdateAsset");
				returnDictionary.Add("B", "BaseErrorCode");
				returnDictionary.Add("K", "MessageKey");
				returnDictionary.Add("A", "MessageArg");
				returnDictionary.Add("M", "UpdatedMissionInfos");
			}
			return returnDictionary;
		}

		/// <summary>
		/// Returns false, with a default BaseResponse as the out value, when the text is not a JSON
		/// object or is an empty one. Otherwise it defers to the dictionary overload and returns
		/// its result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BaseSocketItem.BaseResponse deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new BaseSocketItem.BaseResponse();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true no matter which keys are present. BaseErrorCode goes through ParseEnum
		/// rather than ParseValue. UpdatedMissionInfos goes through ParseArray, which receives
		/// UserMissionInfo's parser as a callback together with isShorten, so nested items are read
		/// with the same key mode as the outer object.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BaseSocketItem.BaseResponse deserializedObject, bool isShorten = true)
		{
			deserializedObject = new BaseSocketItem.BaseResponse();
			if (isShorten == true) {
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(BaseSocketItem.BaseResponse deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// A null response gives an empty dictionary, which serializes to {} and then parses back
		/// as false. Numeric and bool fields become invariant-culture strings, so ProcessTimeMs 42
		/// gives "T":"42" and NeedUpdateAsset true gives "U":"True".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(BaseSocketItem.BaseResponse deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				// ServicePath, MessageKey and MessageArg are omitted when null instead of being
				// written as JSON null, so a reader may find these keys absent.
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("P", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// The enum's ToString writes the member name, or the number when the value matches
				// no named member. ParseEnum has to accept that form on the way back.
				deserializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is added on every call, even when it is null, and EncodeArray
				// decides what a null list becomes. Each item is encoded by UserMissionInfo's
				// EncodeJsonObject with the same isShorten.
				deserializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				deserializedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return deserializedDictionary;
		}
	}
}
