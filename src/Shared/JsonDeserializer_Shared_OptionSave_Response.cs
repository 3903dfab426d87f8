/*
 * Converts an OptionSave response between objects and MiniJSON data, including a nested list of
 * UserMissionInfo entries. With isShorten set, ten common response fields travel under one-letter
 * keys, while ErrorCode and IsUserRegistered keep full names. The isShorten flag is passed into
 * the array helpers, so nested mission entries use the same key mode as the outer object. These
 * letters differ in meaning from the request: L is RequestLatency and R is ResponseTimeMs here, so
 * convert maps from different message types cannot be swapped. GetServiceName returns an empty
 * string for this type.
 */
namespace Shared {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
	using UnityEngine;
	
	public static class JsonDeserializer_Shared_OptionSave_Response {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// True maps property names to letters, for example "UpdatedMissionInfos" to "M". False
		/// maps letters back, for example "T" to "ProcessTimeMs". The ten entries are exactly the
		/// keys that differ between the shortened and full branches below. ErrorCode and
		/// IsUserRegistered are absent because they are never renamed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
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
		
		/// <summary>
		/// Only a non-empty JSON object is parsed further. Anything else gives false and a default
		/// Response.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.OptionSave.Response deserializedObject, bool isShorten = true) {
			IDictionary jsonDictionary = (Json.Deserialize(jsonString) as IDictionary);
			if (jsonDictionary == null || (jsonDictionary.Count == 0)) {
				deserializedObject = new Shared.OptionSave.Response();
				return false;
			}
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Fills twelve fields from the dictionary. Plain values and enums go through
		/// BaseJsonDeserializer, and the mission list goes through ParseArray with the per-item
		/// parser. The method returns true whatever the dictionary contains.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.OptionSave.Response deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.OptionSave.Response();
			if (isShorten) {
				// ErrorCode is read under its full name in both branches, unlike BaseErrorCode,
				// which becomes "B" when shortened.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.OptionSave.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// ParseArray receives isShorten and the UserMissionInfo parser, so each element is
				// decoded with the same key mode as this response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.OptionSave.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.OptionSave.Response deserializedObject, bool isShorten = true) {
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null response gives an empty dictionary. Otherwise all value-type fields, both enums
		/// and the mission list are always added. The three strings are added only when non-null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.OptionSave.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return dictionary;
			}
			if (isShorten) {
				// Enums are written through ToString, which yields the member name for a defined
				// value. ParseEnum on the reading side receives that text.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ServicePath != null) {
					dictionary.Add("P", deserializedObject.ServicePath);
				}
				// Longs and the bool are stored as invariant-culture strings. For example,
				// RequestLatency 250 becomes "250" under "L", and NeedUpdateAsset true becomes
				// "True" under "U".
				dictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					dictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					dictionary.Add("A", deserializedObject.MessageArg);
				}
				// The "M" key is always added with whatever EncodeArray returns, even when
				// UpdatedMissionInfos is null. Each element is encoded by the UserMissionInfo
				// encoder with the same isShorten flag.
				dictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ServicePath != null) {
					dictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					dictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					dictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				// The full-name branch encodes nested missions with isShorten false as well, so
				// their keys stay unshortened too.
				dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
