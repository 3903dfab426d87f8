/*
 * Converts the EndlessArea response between its object form and MiniJSON dictionaries or JSON
 * text. Besides the common response fields, it carries LevelInfo and UserInfo objects, a Message
 * list and a RecoverCost number. Those keys and ErrorCode keep their full names in every mode. The
 * common fields use the same one-letter keys as the EndlessAreaAddMessage response. Nested objects
 * and arrays are handled by their own converters with the same isShorten flag. Parse and encode
 * each hard-code their own key list, so the two must be kept in step key for key.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.EndlessArea;

namespace Shared  {
	public static class JsonDeserializer_Shared_EndlessArea_Response  {

		/// <summary>
		/// Returns an empty string because this converter ties no service name to the response.
		/// </summary>
		public static string GetServiceName() {
			return string.Empty;
		}

		/// <summary>
		/// Uses the same letter map as the EndlessAreaAddMessage response: with true,
		/// "ResponseTimeMs" maps to "R", and with false, "R" maps back. LevelInfo, UserInfo,
		/// Message, RecoverCost, ErrorCode and IsUserRegistered have no entry because they are
		/// never shortened.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
				
			}
			else {
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}


		/// <summary>
		/// JSON that is not a non-empty object, such as "[]" or "{}", gives false and a new
		/// Response. Anything else is parsed by the dictionary overload, and its result is
		/// returned.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.EndlessArea.Response deserializedObject, bool isShorten = true) {
			System.Collections.IDictionary dictionaryObject = (MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary);
			if(dictionaryObject == null || dictionaryObject.Count == 0) {
				deserializedObject = new Shared.EndlessArea.Response();
				return false;
			}
			else {
				return ParseJsonObject(dictionaryObject, out deserializedObject, isShorten);
      }
		}


		/// <summary>
		/// Returns true whenever it runs. The Response is created before any field is read, so the
		/// out parameter is assigned on every path, including when keys are missing.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.EndlessArea.Response deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.EndlessArea.Response();
			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessArea.Response]] */
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessArea.ErrorCode>(d, "ErrorCode");
				// LevelInfo and UserInfo are single nested objects read through ParseClass with
				// their own converters. The flag passed along makes their inner keys follow the
				// same mode as this object's keys.
				deserializedObject.LevelInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaLevelInfo>(d, "LevelInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo.ParseJsonObject);
				deserializedObject.UserInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaUserInfo>(d, "UserInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);
				deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);
				// RecoverCost uses the long alias, the same type as the Int64 fields, and keeps
				// its full key in both modes.
				deserializedObject.RecoverCost = BaseJsonDeserializer.ParseValue<long>(d, "RecoverCost");

				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// UpdatedMissionInfos is "M" here, while Message above keeps its full key, so the
				// two never share a key.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				/* [[API Request/Response : Shared.EndlessArea.Response]] */
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessArea.ErrorCode>(d, "ErrorCode");
				deserializedObject.LevelInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaLevelInfo>(d, "LevelInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo.ParseJsonObject);
				deserializedObject.UserInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.EndlessAreaUserInfo>(d, "UserInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);
				deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);
				deserializedObject.RecoverCost = BaseJsonDeserializer.ParseValue<long>(d, "RecoverCost");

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


		/// <summary>
		/// Serializes the result of EncodeJsonObject, so a null response becomes "{}".
		/// </summary>
		public static string EncodeJsonString(Shared.EndlessArea.Response deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Builds the output map for the chosen mode. LevelInfo and UserInfo are skipped when null,
		/// while Message and UpdatedMissionInfos are always added with whatever EncodeArray
		/// returns. Each key is added only once per branch, because adding the same key twice with
		/// Dictionary.Add throws ArgumentException.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.EndlessArea.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null) {
				return dic;
			}

			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessArea.Response]] */
				dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The nested encoder receives the same isShorten value, so the inner object is
				// encoded in the same mode as this one.
				if(deserializedObject.LevelInfo != null) {dic.Add("LevelInfo", JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo.EncodeJsonObject(deserializedObject.LevelInfo, isShorten));}
				if(deserializedObject.UserInfo != null) {dic.Add("UserInfo", JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.UserInfo, isShorten));}
				dic.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
				// RecoverCost is stored as an invariant-culture string, as the other numeric
				// fields are, so 300 becomes "300".
				dic.Add("RecoverCost", deserializedObject.RecoverCost.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null) {dic.Add("P", deserializedObject.ServicePath);}
				dic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Enum values are written by member name through ToString(), and a value with no
				// named member prints as its number.
				dic.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) {dic.Add("K", deserializedObject.MessageKey);}
				if(deserializedObject.MessageArg != null) {dic.Add("A", deserializedObject.MessageArg);}
				dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// Booleans are written as "True" or "False", with a capital letter, as
				// bool.ToString produces them.
				dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else {
				/* [[API Request/Response : Shared.EndlessArea.Response]] */
				dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The full-name branch follows the same order and null rules as the shortened
				// branch, with each one-letter key replaced by its property name.
				if(deserializedObject.LevelInfo != null) {dic.Add("LevelInfo", JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo.EncodeJsonObject(deserializedObject.LevelInfo, isShorten));}
				if(deserializedObject.UserInfo != null) {dic.Add("UserInfo", JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.UserInfo, isShorten));}
				dic.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
				dic.Add("RecoverCost", deserializedObject.RecoverCost.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null) {dic.Add("ServicePath", deserializedObject.ServicePath);}
				dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) {dic.Add("MessageKey", deserializedObject.MessageKey);}
				if(deserializedObject.MessageArg != null) {dic.Add("MessageArg", deserializedObject.MessageArg);}
				dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return dic;
		}

	}
}
