/*
 * Converts finish-now-egg responses between Response objects and JSON, with the same short-key
 * scheme that the other response converters use. The string parse overload checks that the text
 * decodes to a non-empty JSON object and then defers to the dictionary overload, which builds a
 * new Response from individual keys. EncodeJsonObject produces a dictionary of strings plus the
 * encoded mission list, and EncodeJsonString passes that dictionary to MiniJSON. Only the header
 * fields get shortened. ErrorCode, ResultCash, ResultFreeCash and IsUserRegistered keep their
 * names in either form.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;

using Shared;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_FinishNowEgg_Response
	{





		/// <summary>
		/// Always empty for this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new map on each call: full-to-short if the flag is true, short-to-full if it is
		/// false. It holds the same ten pairs as the add-grow-card-egg response map, so the two
		/// response types share a header key layout. For example, "T" maps to ProcessTimeMs, and
		/// "M" maps to UpdatedMissionInfos.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictJsonConvert = new Dictionary<string, string>();

			if(isPropertyToShorten) {
					dictJsonConvert.Add("ServicePath", "P");
					dictJsonConvert.Add("RequestLatency", "L");
					dictJsonConvert.Add("ProcessDelayMs", "D");
					dictJsonConvert.Add("ProcessTimeMs", "T");
					dictJsonConvert.Add("ResponseTimeMs", "R");
					dictJsonConvert.Add("NeedUpdateAsset", "U");
					dictJsonConvert.Add("BaseErrorCode", "B");
					dictJsonConvert.Add("MessageKey", "K");
					dictJsonConvert.Add("MessageArg", "A");
					dictJsonConvert.Add("UpdatedMissionInfos", "M");
			}
			else {
					dictJsonConvert.Add("P", "ServicePath");
					dictJsonConvert.Add("L", "RequestLatency");
					dictJsonConvert.Add("D", "ProcessDelayMs");
					dictJsonConvert.Add("T", "ProcessTimeMs");
					dictJsonConvert.Add("R", "ResponseTimeMs");
					dictJsonConvert.Add("U", "NeedUpdateAsset");
					dictJsonConvert.Add("B", "BaseErrorCode");
					dictJsonConvert.Add("K", "MessageKey");
					dictJsonConvert.Add("A", "MessageArg");
					dictJsonConvert.Add("M", "UpdatedMissionInfos");
			}

			return dictJsonConvert;
		}


		/// <summary>
		/// Non-object JSON or "{}" gives false plus a default Response, so callers must check the
		/// return value rather than testing the out value for null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out FinishNowEgg.Response deserializedObject, bool isShorten = true)
		{
			IDictionary jsonObject = Json.Deserialize(jsonString) as IDictionary;

			if (jsonObject == null || jsonObject.Count == 0) {
				deserializedObject = new FinishNowEgg.Response();
				return false;
			}

			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true unconditionally. Calling it directly with an empty dictionary therefore
		/// succeeds, whereas the string overload rejects "{}".
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out FinishNowEgg.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FinishNowEgg.Response();



			if(isShorten) {
				// ErrorCode uses this type's own error enum. BaseErrorCode comes from the shared
				// socket base enum.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FinishNowEgg.ErrorCode>(d, "ErrorCode");
				// ResultCash and ResultFreeCash are read as 64-bit values under their full names
				// in both branches.
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultCash");
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultFreeCash");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Mission entries are parsed by the UserMissionInfo converter using the same flag,
				// so their inner keys follow the same short or full choice as the outer keys.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FinishNowEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultCash");
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultFreeCash");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(FinishNowEgg.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null input gives an empty dictionary, and Json.Serialize turns that into "{}". Keys
		/// are added with Dictionary.Add, so each key name can appear only once per branch, or Add
		/// would throw.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(FinishNowEgg.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictResult = new Dictionary<string, object>();

			if (deserializedObject == null)
				return dictResult;


			if(isShorten) {
				dictResult.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The 64-bit amounts are written as invariant-culture digit strings. For example,
				// a ResultCash of 5000 becomes "5000" rather than a JSON number.
				dictResult.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
				// Null strings are skipped entirely, here and for MessageKey and MessageArg.
				if(deserializedObject.ServicePath != null)
					dictResult.Add("P", deserializedObject.ServicePath);
				dictResult.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// A bool written with an invariant culture becomes "True" or "False".
				dictResult.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					dictResult.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					dictResult.Add("A", deserializedObject.MessageArg);
				// The list is passed through EncodeArray even when it is null, so how an absent
				// list is written is left to that helper.
				dictResult.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				dictResult.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				dictResult.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null)
					dictResult.Add("ServicePath", deserializedObject.ServicePath);
				dictResult.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// In full form, BaseErrorCode is written as the enum's name, which is what
				// ParseEnum reads back under the same key.
				dictResult.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					dictResult.Add("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					dictResult.Add("MessageArg", deserializedObject.MessageArg);
				dictResult.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictResult;
		}
	}
}
