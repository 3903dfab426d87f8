/*
 * Converts a BattleWebSocket.Response to and from MiniJSON dictionaries and strings in shortened
 * or full key form: string → IDictionary → typed object when decoding, and the reverse when
 * encoding. Nested values are handed to other converters. BattleLog and UpdatedMissionInfos go
 * through BaseJsonDeserializer.ParseArray/EncodeArray with the BattleWebSocketLog and
 * UserMissionInfo converters, and BattleDataTransfer goes through ParseClass and its own
 * converter. Each receives the same isShorten flag, so nested keys use the matching form. Ten base
 * response fields get one-letter keys in shortened form; ErrorCode, BattleLog, Started,
 * BattleDataTransfer and IsUserRegistered keep their names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Shared;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleWebSocket_Response
	{
		
		/// <summary>
		/// Returns an empty string; no ServiceName is read from the response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Rename table for the ten shortened response keys: full → short when isPropertyToShorten
		/// is true, short → full otherwise. The letters belong to each message type. Here "L" is
		/// RequestLatency and "R" is ResponseTimeMs, whereas the registration request uses "L" for
		/// LoginId and "R" for RequestTimeMs, so the table must come from the converter of the
		/// message being handled.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			
			Dictionary<string, string> retV = new Dictionary<string, string>();
			
			if (isPropertyToShorten) {
				
				retV.Add("ServicePath", "P");
				retV.Add("RequestLatency", "L");
				retV.Add("ProcessDelayMs", "D");
				retV.Add("ProcessTimeMs", "T");
				retV.Add("ResponseTimeMs", "R");
				retV.Add("NeedUpdateAsset", "U");
				retV.Add("BaseErrorCode", "B");
				retV.Add("MessageKey", "K");
				retV.Add("MessageArg", "A");
				retV.Add("UpdatedMissionInfos", "M");
				
			} else {
				
				retV.Add("P", "ServicePath");
				retV.Add("L", "RequestLatency");
				retV.Add("D", "ProcessDelayMs");
				retV.Add("T", "ProcessTimeMs");
				retV.Add("R", "ResponseTimeMs");
				retV.Add("U", "NeedUpdateAsset");
				retV.Add("B", "BaseErrorCode");
				retV.Add("K", "MessageKey");
				retV.Add("A", "MessageArg");
				retV.Add("M", "UpdatedMissionInfos");
				
			}
			
			return retV;
		}
		
		/// <summary>
		/// Returns false with an empty Response when the text is not a JSON object or the object
		/// has no entries, before any field is parsed.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BattleWebSocket.Response deserializedObject, bool isShorten = true)
		{
			var jsonObject = Json.Deserialize(jsonString) as IDictionary;
			
			if (jsonObject == null || jsonObject.Count == 0) {
				deserializedObject = new BattleWebSocket.Response();
				return false;
			}
			
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true whenever it completes, whatever keys are present; fields are filled into a
		/// fresh Response.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BattleWebSocket.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new BattleWebSocket.Response();
			
			if (isShorten) {
				
				// ErrorCode is parsed as an enum under its full name in both forms. The nested
				// parsers receive isShorten so their inner keys follow the same form as this
				// object.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleWebSocket.ErrorCode>(d, "ErrorCode");
				deserializedObject.BattleLog = BaseJsonDeserializer.ParseArray<DataClass.BattleWebSocketLog>(d, "BattleLog", isShorten, JsonDeserializer_Shared_DataClass_BattleWebSocketLog.ParseJsonObject);
				deserializedObject.Started = BaseJsonDeserializer.ParseValue<bool>(d, "Started");
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				// From here the base response fields switch to one-letter keys, so ProcessTimeMs
				// is read from "T" here and from "ProcessTimeMs" in the full branch. These letters
				// must stay in step with GetConvertDictionary and EncodeJsonObject.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered is not shortened in either branch.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleWebSocket.ErrorCode>(d, "ErrorCode");
				deserializedObject.BattleLog = BaseJsonDeserializer.ParseArray<DataClass.BattleWebSocketLog>(d, "BattleLog", isShorten, JsonDeserializer_Shared_DataClass_BattleWebSocketLog.ParseJsonObject);
				deserializedObject.Started = BaseJsonDeserializer.ParseValue<bool>(d, "Started");
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		
		/// <summary>
		/// Serializes EncodeJsonObject's dictionary, so a null Response becomes an empty JSON
		/// object.
		/// </summary>
		public static string EncodeJsonString(BattleWebSocket.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(BattleWebSocket.Response deserializedObject, bool isShorten = true)
		{
			var retV = new Dictionary<string, object>();
			
			// A null Response yields an empty dictionary.
			if (deserializedObject == null) {
				return retV;
			}
			
			
			if (isShorten) {
				
				// Enums are written with ToString(), so ErrorCode and BaseErrorCode travel as
				// their ToString text (the member name for a defined value). Numbers and booleans
				// are invariant-culture strings; for example, RequestLatency 250 becomes "L":
				// "250" and Started true becomes "Started": "True".
				retV.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// BattleLog is added unconditionally, and its items are encoded by the
				// BattleWebSocketLog converter with the same isShorten flag.
				retV.Add("BattleLog", BaseJsonDeserializer.EncodeArray<DataClass.BattleWebSocketLog>(deserializedObject.BattleLog, isShorten, JsonDeserializer_Shared_DataClass_BattleWebSocketLog.EncodeJsonObject));
				retV.Add("Started", deserializedObject.Started.ToString(CultureInfo.InvariantCulture));
				
				// BattleDataTransfer, ServicePath, MessageKey and MessageArg are the only fields
				// omitted when null, so a reader sees an absent key for them instead of a JSON
				// null.
				if (deserializedObject.BattleDataTransfer != null) {
					retV.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				
				if (deserializedObject.ServicePath != null) {
					retV.Add("P", deserializedObject.ServicePath);
				}
				
				retV.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				retV.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				retV.Add("B", deserializedObject.BaseErrorCode.ToString());
				
				if (deserializedObject.MessageKey != null) {
					retV.Add("K", deserializedObject.MessageKey);
				}
				
				if (deserializedObject.MessageArg != null) {
					retV.Add("A", deserializedObject.MessageArg);
				}
				
				// UpdatedMissionInfos goes under "M" here, but the nested UserMissionInfo objects
				// are encoded by their own converter with isShorten passed through.
				retV.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				retV.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				
				// The full branch writes the same fields in the same order with full names and
				// applies the same null checks.
				retV.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				retV.Add("BattleLog", BaseJsonDeserializer.EncodeArray<DataClass.BattleWebSocketLog>(deserializedObject.BattleLog, isShorten, JsonDeserializer_Shared_DataClass_BattleWebSocketLog.EncodeJsonObject));
				retV.Add("Started", deserializedObject.Started.ToString(CultureInfo.InvariantCulture));
				
				if (deserializedObject.BattleDataTransfer != null) {
					retV.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				
				if (deserializedObject.ServicePath != null) {
					retV.Add("ServicePath", deserializedObject.ServicePath);
				}
				
				retV.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				retV.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				retV.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				
				if (deserializedObject.MessageKey != null) {
					retV.Add("MessageKey", deserializedObject.MessageKey);
				}
				
				if (deserializedObject.MessageArg != null) {
					retV.Add("MessageArg", deserializedObject.MessageArg);
				}
				
				retV.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				retV.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			
			
			return retV;
		}
	}
}
