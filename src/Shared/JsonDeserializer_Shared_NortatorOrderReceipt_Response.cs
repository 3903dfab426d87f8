/*
 * Converts the NortatorOrderReceipt response between its object form and MiniJSON dictionaries or
 * strings, using one of two key styles chosen by the isShorten flag. With shortening on, only the
 * ten base response fields listed by GetConvertDictionary are written and read under one-letter
 * keys. ErrorCode, the Result fields, UserRewardInfo and IsUserRegistered keep their full names in
 * both styles. EncodeJsonString builds the dictionary through EncodeJsonObject and serializes it,
 * and the string overload of ParseJsonObject deserializes the text and hands the dictionary to the
 * IDictionary overload. The flag is passed on to the UserRewardInfo and UserMissionInfo helpers,
 * so a payload must be read with the same style it was written in.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared {
	//=============================================================================
	// JsonDeserializer_Shared_NortatorOrderReceipt_Response class
	//=============================================================================
	public static class JsonDeserializer_Shared_NortatorOrderReceipt_Response
	{	
		#region GetServiceName

		/// <summary>
		/// Returns an empty name for this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		#endregion

		#region GetConvertDictionary

		/// <summary>
		/// Builds a new map on each call, so a caller may change it without affecting later
		/// results. With isPropertyToShorten true it maps full names to letters (ServicePath to P);
		/// with false it is the exact inverse (P to ServicePath). Keys are distinct in both
		/// directions, which the Add calls need because Dictionary.Add throws on a repeated key.
		/// The letters must match the literals in the shortened branches of ParseJsonObject and
		/// EncodeJsonObject, or the map and the wire format fall out of step.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> toConvert = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				toConvert.Add("ServicePath", "P");
				toConvert.Add("RequestLatency", "L");
				toConvert.Add("ProcessDelayMs", "D");
				toConvert.Add("ProcessTimeMs", "T");
				toConvert.Add("ResponseTimeMs", "R");
				toConvert.Add("NeedUpdateAsset", "U");
				toConvert.Add("BaseErrorCode", "B");
				toConvert.Add("MessageKey", "K");
				toConvert.Add("MessageArg", "A");
				toConvert.Add("UpdatedMissionInfos", "M");
			}
			else {
				toConvert.Add("P", "ServicePath");
				toConvert.Add("L", "RequestLatency");
				toConvert.Add("D", "ProcessDelayMs");
				toConvert.Add("T", "ProcessTimeMs");
				toConvert.Add("R", "ResponseTimeMs");
				toConvert.Add("U", "NeedUpdateAsset");
				toConvert.Add("B", "BaseErrorCode");
				toConvert.Add("K", "MessageKey");
				toConvert.Add("A", "MessageArg");
				toConvert.Add("M", "UpdatedMissionInfos");
			}
			return toConvert;
		}
		#endregion

		#region ParseJsonObject

		/// <summary>
		/// Returns false with a new default Response when the deserialized result is not a
		/// dictionary or is empty. The as cast yields null for an array, a scalar or a null result,
		/// and {} gives a Count of 0. Otherwise it returns whatever the dictionary overload
		/// returns.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.NortatorOrderReceipt.Response deserializedObject, bool isShorten = true)
		{
			var dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0) {
				deserializedObject = new Shared.NortatorOrderReceipt.Response();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true once reached, so success here means only that the object was built,
		/// not that every key was present in d.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.NortatorOrderReceipt.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.NortatorOrderReceipt.Response();
			// The two branches differ only in the keys used for the ten fields in
			// GetConvertDictionary. A new field needs a line in both branches, and a map entry if
			// it is to be shortened.
			if (isShorten) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.NortatorOrderReceipt.ErrorCode>(d, "ErrorCode");
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultCash");
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultFreeCash");
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultMoney");
				deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<int>(d, "ResultFp");
				// isShorten is passed to the nested parser so the reward object's own keys are
				// read in the same style as this object.
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered is not in the convert map, so it keeps its full key even in the
				// shortened branch.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.NortatorOrderReceipt.ErrorCode>(d, "ErrorCode");
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultCash");
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultFreeCash");
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "ResultMoney");
				deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<int>(d, "ResultFp");
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		#endregion

		#region EncodeJsonString

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject; a null response becomes an empty
		/// object.
		/// </summary>
		public static string EncodeJsonString(Shared.NortatorOrderReceipt.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		#endregion

		#region EncodeJsonObject

		/// <summary>
		/// Numbers and bools are written as strings formatted with the invariant culture, so a
		/// ResultCash of 1500 becomes "1500" whatever the thread culture and a NeedUpdateAsset of
		/// true becomes "True". Enums are written by name through ToString.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.NortatorOrderReceipt.Response deserializedObject, bool isShorten = true)
		{
			var o = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return o;
			}

			// Null strings and a null UserRewardInfo are left out rather than written as null,
			// while the value fields and the mission array are always added.
			if (isShorten == true) {
				o.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				o.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultMoney", deserializedObject.ResultMoney.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultFp", deserializedObject.ResultFp.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.UserRewardInfo != null)
					o.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				if (deserializedObject.ServicePath != null)
					o.Add("P", deserializedObject.ServicePath);
				o.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				o.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				o.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				o.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					o.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					o.Add("A", deserializedObject.MessageArg);
				// The mission list goes through EncodeArray with the same flag, so each entry uses
				// the matching key style.
				o.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				o.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				o.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultMoney", deserializedObject.ResultMoney.ToString(CultureInfo.InvariantCulture));
				o.Add("ResultFp", deserializedObject.ResultFp.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.UserRewardInfo != null)
					o.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				if (deserializedObject.ServicePath != null)
					o.Add("ServicePath", deserializedObject.ServicePath);
				o.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				o.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					o.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					o.Add("MessageArg", deserializedObject.MessageArg);
				o.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return o;
		}
		#endregion
	}
}
