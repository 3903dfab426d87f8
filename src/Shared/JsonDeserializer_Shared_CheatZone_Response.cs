/*
 * Converts a CheatZone response between its object form and MiniJSON dictionaries or strings, in
 * shortened or full-key form. It uses the same ten renames as the CheatRecover response converter.
 * It adds ErrorCode and SmallZoneNumber, which keep their full names in both modes. Parsing goes
 * from text through an IDictionary to typed fields, with each mission entry handed to the
 * UserMissionInfo converter. Encoding reverses this, writing numbers, booleans and enums as
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using MiniJSON;
using Shared.CheatZone;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatZone_Response
	{
		/// <summary>
		/// Returns an empty service name for this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Builds a new map on each call, covering the ten renamed fields only. True maps full name
		/// to letter, and false maps letter to full name. A new renamed field must be added to both
		/// branches here and to both branches of ParseJsonObject and EncodeJsonObject, or the modes
		/// stop matching.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> conv = new Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				conv.Add("ServicePath", "P");
				conv.Add("RequestLatency", "L");
				conv.Add("ProcessDelayMs", "D");
				conv.Add("ProcessTimeMs", "T");
				conv.Add("ResponseTimeMs", "R");
				conv.Add("NeedUpdateAsset", "U");
				conv.Add("BaseErrorCode", "B");
				conv.Add("MessageKey", "K");
				conv.Add("MessageArg", "A");
				conv.Add("UpdatedMissionInfos", "M");
			} else {
				conv.Add("P", "ServicePath");
				conv.Add("L", "RequestLatency");
				conv.Add("D", "ProcessDelayMs");
				conv.Add("T", "ProcessTimeMs");
				conv.Add("R", "ResponseTimeMs");
				conv.Add("U", "NeedUpdateAsset");
				conv.Add("B", "BaseErrorCode");
				conv.Add("K", "MessageKey");
				conv.Add("A", "MessageArg");
				conv.Add("M", "UpdatedMissionInfos");
			}
			return conv;
		}
		
		/// <summary>
		/// Returns false with a default Response when the parsed text is not a non-empty JSON
		/// object, so callers always receive an instance. Otherwise it returns the result of the
		/// dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.CheatZone.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0) {
				deserializedObject = new Shared.CheatZone.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true once it has a dictionary, and a missing key is left to
		/// BaseJsonDeserializer. The branch must match the mode used to encode. A full-key payload
		/// parsed in short mode still fills ErrorCode, SmallZoneNumber and IsUserRegistered, which
		/// share keys across modes, but not the renamed fields.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatZone.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatZone.Response();
			if(isShorten == true) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatZone.ErrorCode>(d, "ErrorCode");
				deserializedObject.SmallZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SmallZoneNumber");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				// BaseErrorCode uses the enum shared by socket items, separate from the CheatZone
				// ErrorCode read above.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The isShorten flag is passed down so each mission entry is read with the same
				// key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatZone.ErrorCode>(d, "ErrorCode");
				deserializedObject.SmallZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SmallZoneNumber");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject; a null response gives an empty JSON
		/// object.
		/// </summary>
		public static string EncodeJsonString(Shared.CheatZone.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Writes each field under the key for the chosen mode, matching the keys ParseJsonObject
		/// reads. A ResponseTimeMs of 250 becomes "R":"250" in short mode and
		/// "ResponseTimeMs":"250" in full mode. NeedUpdateAsset false becomes "False". Null strings
		/// are skipped rather than written as null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatZone.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if(deserializedObject == null) return d;
			if(isShorten == true) {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// SmallZoneNumber keeps its full key in both modes because it is not in the rename
				// map.
				d.Add("SmallZoneNumber", deserializedObject.SmallZoneNumber.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
				d.Add("L", deserializedObject.RequestLatency.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
				// The mission list is added even when null; how a null list is rendered is decided
				// by EncodeArray.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("SmallZoneNumber", deserializedObject.SmallZoneNumber.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null) d.Add("ServicePath", deserializedObject.ServicePath);
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) d.Add("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null) d.Add("MessageArg", deserializedObject.MessageArg);
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
