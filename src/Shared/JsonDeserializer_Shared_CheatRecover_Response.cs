/*
 * Converts a CheatRecover response between its object form and MiniJSON dictionaries or strings.
 * It has two key styles: a shortened form with one-letter keys and a full form with property
 * names. Parsing goes from text to an IDictionary and then to typed fields, and encoding runs the
 * other way. Nested TimeStatInfo and UserMissionInfo values are handed to their own converters
 * with the same isShorten flag. GetConvertDictionary lists the same renames that the parse and
 * encode branches hard-code, so a key change must be made in all three places.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using MiniJSON;
using Shared.CheatRecover;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatRecover_Response
	{
		/// <summary>
		/// Returns an empty service name for this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Builds a new map on every call, so callers may change it freely. True maps each full
		/// name to its letter, and false maps each letter back to its full name. Only the ten
		/// renamed fields appear. ErrorCode, Type, Value and IsUserRegistered keep their full names
		/// in both modes and are absent. Dictionary.Add throws on a duplicate key, so giving two
		/// properties the same letter would make the false branch throw.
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
		/// Returns false with a default-constructed Response in two cases: the text does not yield
		/// a dictionary (the as-cast gives null for arrays, scalars or a null result), or it yields
		/// an empty object. Because of this, the out value is never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.CheatRecover.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0) {
				deserializedObject = new Shared.CheatRecover.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Reads each field from d under the key for the chosen mode and always returns true. A
		/// missing key is left to BaseJsonDeserializer rather than reported here. isShorten must
		/// match the mode used to encode. On a mismatch the renamed fields look under absent keys,
		/// while ErrorCode, Type, Value and IsUserRegistered are still found because they use full
		/// names in both branches.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatRecover.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatRecover.Response();
			if(isShorten == true) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.ErrorCode>(d, "ErrorCode");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.CheatType>(d, "Type");
				// Value is a nested object, and passing the flag on makes its own fields be read
				// in the same key style.
				deserializedObject.Value = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Value", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each array element is parsed by the UserMissionInfo converter in the same key
				// style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.ErrorCode>(d, "ErrorCode");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatRecover.CheatType>(d, "Type");
				deserializedObject.Value = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Value", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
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
		/// A null response serializes to an empty JSON object, because EncodeJsonObject returns an
		/// empty dictionary for it.
		/// </summary>
		public static string EncodeJsonString(Shared.CheatRecover.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Builds the dictionary that ParseJsonObject reads back, with the same keys per mode.
		/// Numbers and booleans are stored as invariant-culture strings. A RequestLatency of 1500
		/// becomes "L":"1500" in short mode and "RequestLatency":"1500" in full mode, and true
		/// becomes "True". Null strings and a null Value are left out rather than written as null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatRecover.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if(deserializedObject == null) return d;
			if(isShorten == true) {
				// Enum.ToString gives the member name, or the number as text for a value with no
				// named member.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("Type", deserializedObject.Type.ToString());
				if(deserializedObject.Value != null) d.Add("Value", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Value, isShorten));
				if(deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
				d.Add("L", deserializedObject.RequestLatency.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
				// UpdatedMissionInfos is added whether or not it is null; what a null list becomes
				// is decided by EncodeArray.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("Type", deserializedObject.Type.ToString());
				if(deserializedObject.Value != null) d.Add("Value", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Value, isShorten));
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
