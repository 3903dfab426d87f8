/*
 * Converts the EndlessAreaAddMessage response between its object form and MiniJSON dictionaries or
 * JSON text. ErrorCode, Message and IsUserRegistered keep their full keys in both modes, while ten
 * common response fields switch to one-letter keys when shortened. Message entries and
 * UpdatedMissionInfos entries are parsed and encoded item by item through their own converters,
 * which receive the same isShorten flag, so nested data follows the outer naming mode. The string
 * methods wrap the dictionary methods. Changing a key therefore means changing the parse branch,
 * the encode branch and the conversion map together.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.EndlessAreaAddMessage;

namespace Shared  {
	public static class JsonDeserializer_Shared_EndlessAreaAddMessage_Response  {

		/// <summary>
		/// This converter ties no service name to the response, so it returns an empty string.
		/// </summary>
		public static string GetServiceName() {
			return string.Empty;
		}

		/// <summary>
		/// Returns a new map on every call. With true it maps full names to short keys, so
		/// "UpdatedMissionInfos" gives "M"; with false it maps them back. The letters belong to
		/// each type: here "L" is RequestLatency and "R" is ResponseTimeMs, while the request
		/// converter uses the same letters for LoginId and RequestTimeMs. A map therefore must not
		/// be applied to the other type's JSON. Adding a second entry under an existing key would
		/// make Dictionary.Add throw.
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
		/// Returns false and a new, empty Response when the text does not deserialize to a
		/// dictionary (a JSON array or null, for example) or the dictionary is empty. Otherwise it
		/// passes the work to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.EndlessAreaAddMessage.Response deserializedObject, bool isShorten = true) {
			System.Collections.IDictionary dictionaryObject = (MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary);
			if(dictionaryObject == null || dictionaryObject.Count == 0) {
				deserializedObject = new Shared.EndlessAreaAddMessage.Response();
				return false;
			}
			else {
				return ParseJsonObject(dictionaryObject, out deserializedObject, isShorten);
      }
		}


		/// <summary>
		/// Returns true whenever it runs, so success only means that a dictionary was supplied. How
		/// absent or mistyped keys come out depends on BaseJsonDeserializer. ErrorCode, a
		/// response-specific enum, is read by the same full key in both modes.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.EndlessAreaAddMessage.Response deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.EndlessAreaAddMessage.Response();
			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Response]] */
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessAreaAddMessage.ErrorCode>(d, "ErrorCode");
				// Message keeps its full key in both modes; do not confuse it with "M", which is
				// UpdatedMissionInfos. Each element goes to the EndlessAreaMessage converter with
				// the same isShorten value.
				deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);

				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Passing isShorten on means the mission entries are read in the same key mode as
				// the outer response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Response]] */
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessAreaAddMessage.ErrorCode>(d, "ErrorCode");
				deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);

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
		/// Serializes the output of EncodeJsonObject, so a null response becomes "{}".
		/// </summary>
		public static string EncodeJsonString(Shared.EndlessAreaAddMessage.Response deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Mirrors the parse keys of the chosen mode. Enums are written by name through ToString(),
		/// so BaseErrorCode appears as its member name, and a value with no named member prints as
		/// digits. Longs and booleans become invariant-culture strings: ProcessDelayMs 20 becomes
		/// "20" and NeedUpdateAsset false becomes "False". Null strings are left out, while both
		/// arrays are always added with whatever EncodeArray returns for them.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.EndlessAreaAddMessage.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null) {
				return dic;
			}

			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Response]] */
				dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				dic.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
				if(deserializedObject.ServicePath != null) {dic.Add("P", deserializedObject.ServicePath);}
				// Latency and timing values are written as text rather than JSON numbers, in the
				// same way in both branches.
				dic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("B", deserializedObject.BaseErrorCode.ToString());
				// MessageKey and MessageArg are left out when null, so a reader finds no K or A
				// key at all rather than a null value.
				if(deserializedObject.MessageKey != null) {dic.Add("K", deserializedObject.MessageKey);}
				if(deserializedObject.MessageArg != null) {dic.Add("A", deserializedObject.MessageArg);}
				dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Response]] */
				dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				dic.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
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
