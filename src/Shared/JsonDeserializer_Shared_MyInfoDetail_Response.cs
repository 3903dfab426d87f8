/*
 * Converts a MyInfoDetail response to and from MiniJSON data, using either short one-letter keys
 * or full property names for the shared header fields. Scalar fields go through
 * BaseJsonDeserializer's value and enum helpers. The booster and mission lists go to its array
 * helpers along with the per-element parse or encode method of their own deserializer classes, and
 * isShorten is passed along with them. The string entry points wrap the dictionary ones, and
 * GetConvertDictionary reports the same header renamings as a standalone map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared {

//----------------------------------------------------------------------------------
public static class JsonDeserializer_Shared_MyInfoDetail_Response {
	/// <summary>
	/// Returns string.Empty instead of reading a ServiceName value from the response class.
	/// </summary>
	public static string GetServiceName() {
		return string.Empty;
	}

	/// <summary>
	/// Builds a new map on each call that covers only the ten header fields. With true it maps full
	/// names to short keys (ResponseTimeMs → R); with false it maps short to full (R →
	/// ResponseTimeMs). ErrorCode, BoosterInfos and IsUserRegistered are absent because the parse
	/// and encode methods keep those names in both modes. The letters apply to this type only: here
	/// L means RequestLatency.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
		Dictionary<string, string> result = new Dictionary<string, string>();
		if( isPropertyToShorten ) {
			result.Add("ServicePath", "P");
			result.Add("RequestLatency", "L");
			result.Add("ProcessDelayMs", "D");
			result.Add("ProcessTimeMs", "T");
			result.Add("ResponseTimeMs", "R");
			result.Add("NeedUpdateAsset", "U");
			result.Add("BaseErrorCode", "B");
			result.Add("MessageKey", "K");
			result.Add("MessageArg", "A");
			result.Add("UpdatedMissionInfos", "M");
		} else {
			result.Add("P", "ServicePath");
			result.Add("L", "RequestLatency");
			result.Add("D", "ProcessDelayMs");
			result.Add("T", "ProcessTimeMs");
			result.Add("R", "ResponseTimeMs");
			result.Add("U", "NeedUpdateAsset");
			result.Add("B", "BaseErrorCode");
			result.Add("K", "MessageKey");
			result.Add("A", "MessageArg");
			result.Add("M", "UpdatedMissionInfos");
		}
		return result;
	}

	/// <summary>
	/// Returns false when the text doesn't yield a non-empty dictionary, such as a JSON array or
	/// {}, and still sets the out value to a new default response. Otherwise the dictionary
	/// overload decides the result.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.MyInfoDetail.Response deserializedObject, bool isShorten = true) {
		IDictionary jsonObject = Json.Deserialize(jsonString) as IDictionary;
		if( jsonObject == null || jsonObject.Count == 0 ) {
			deserializedObject = new Shared.MyInfoDetail.Response();
			return false;
		}
		return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Builds a new response and reads each field from the key of the chosen mode. It returns true
	/// once every helper call completes; this method does not itself check which keys were present.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.MyInfoDetail.Response deserializedObject, bool isShorten = true) {
		deserializedObject = new Shared.MyInfoDetail.Response();
		if( isShorten ) {
			// ErrorCode and BoosterInfos are read under their full names even in short mode, so
			// only the header fields from GetConvertDictionary are renamed.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MyInfoDetail.ErrorCode>(d, "ErrorCode");
			// isShorten is passed on together with the element parser, so nested BoosterInfo
			// objects are read with the same key style as this object.
			deserializedObject.BoosterInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.BoosterInfo>(d, "BoosterInfos", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject);
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
			// In short mode the mission infos sit under "M" and go through the UserMissionInfo
			// element parser with the same key style.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
		} else {
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MyInfoDetail.ErrorCode>(d, "ErrorCode");
			deserializedObject.BoosterInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.BoosterInfo>(d, "BoosterInfos", isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject);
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

	public static string EncodeJsonString(Shared.MyInfoDetail.Response deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	/// <summary>
	/// Produces the dictionary form, with every value either a string or a nested array. Numbers
	/// and booleans use invariant culture, so ProcessTimeMs 250 becomes "250" and NeedUpdateAsset
	/// false becomes "False". Enums use ToString, which gives the member name for a defined value.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.MyInfoDetail.Response deserializedObject, bool isShorten = true) {
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null response yields an empty dictionary, which serializes to {}; the string parse
		// overload answers that with false.
		if( deserializedObject == null ) {
			return dictionary;
		}
		if( isShorten ) {
			dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			// The booster list is encoded through EncodeArray with the BoosterInfo element encoder
			// and the same isShorten flag, so the nested keys follow the outer mode.
			dictionary.Add("BoosterInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.BoosterInfo>(deserializedObject.BoosterInfos, isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject));
			// Null strings (ServicePath, MessageKey, MessageArg) are skipped, so the key is left
			// out of the output instead of being written as null.
			if( deserializedObject.ServicePath != null ) {
				dictionary.Add("P", deserializedObject.ServicePath);
			}
			dictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
			if( deserializedObject.MessageKey != null ) {
				dictionary.Add("K", deserializedObject.MessageKey);
			}
			if( deserializedObject.MessageArg != null ) {
				dictionary.Add("A", deserializedObject.MessageArg);
			}
			// The mission list goes through EncodeArray with no null test in this method, so how a
			// null or empty list appears is left to that helper.
			dictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		} else {
			// Long mode writes the same fields in the same order as short mode, only under the
			// full property names.
			dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			dictionary.Add("BoosterInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.BoosterInfo>(deserializedObject.BoosterInfos, isShorten, JsonDeserializer_Shared_DataClass_BoosterInfo.EncodeJsonObject));
			if( deserializedObject.ServicePath != null ) {
				dictionary.Add("ServicePath", deserializedObject.ServicePath);
			}
			dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
			if( deserializedObject.MessageKey != null ) {
				dictionary.Add("MessageKey", deserializedObject.MessageKey);
			}
			if( deserializedObject.MessageArg != null ) {
				dictionary.Add("MessageArg", deserializedObject.MessageArg);
			}
			dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return dictionary;
	}
}

}
//----------------------------------------------------------------------------------
