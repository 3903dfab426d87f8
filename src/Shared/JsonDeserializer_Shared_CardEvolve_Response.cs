/*
 * Converts a CardEvolve response between its object form and the MiniJSON dictionary or JSON text
 * form, using either a shortened or a full key layout. Decoding parses the string into a
 * dictionary and then reads each field through BaseJsonDeserializer. Encoding runs the other way,
 * building a Dictionary<string, object> that EncodeJsonString serializes. The isShorten flag picks
 * the layout and is passed to the nested CardEvolveInfo and UserMissionInfo converters, so one
 * call uses one layout at every depth. Only ten shared response fields have short keys; ErrorCode,
 * ResultInfo, ResultMoney, BurnCardSlot and IsUserRegistered keep their full names in both
 * layouts.
 */
namespace Shared
{
	/// <summary>
	/// "Shared.CardEvolve.Response"クラスをJsonデコードするためのクラス
	/// </summary>
	public static class JsonDeserializer_Shared_CardEvolve_Response
	{
		/// <summary>
		/// Returns an empty name for this response type, while the request converter returns its
		/// request's ServiceName.
		/// </summary>
		public static string GetServiceName() { return string.Empty; }
		/// <summary>
		/// Builds a fresh map on each call. With true it maps full property names to one-letter
		/// keys (ServicePath → "P"); with false the same ten pairs are inverted ("P" →
		/// ServicePath). Fields not listed here are written under their full name in both modes and
		/// need no entry.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDic = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				convertDic.Add("ServicePath", "P");
				convertDic.Add("RequestLatency", "L");
				convertDic.Add("ProcessDelayMs", "D");
				convertDic.Add("ProcessTimeMs", "T");
				convertDic.Add("ResponseTimeMs", "R");
				convertDic.Add("NeedUpdateAsset", "U");
				convertDic.Add("BaseErrorCode", "B");
				convertDic.Add("MessageKey", "K");
				convertDic.Add("MessageArg", "A");
				convertDic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				convertDic.Add("P", "ServicePath");
				convertDic.Add("L", "RequestLatency");
				convertDic.Add("D", "ProcessDelayMs");
				convertDic.Add("T", "ProcessTimeMs");
				convertDic.Add("R", "ResponseTimeMs");
				convertDic.Add("U", "NeedUpdateAsset");
				convertDic.Add("B", "BaseErrorCode");
				convertDic.Add("K", "MessageKey");
				convertDic.Add("A", "MessageArg");
				convertDic.Add("M", "UpdatedMissionInfos");
			}
			return convertDic;
		}
		public static bool ParseJsonObject(string jsonString, out Shared.CardEvolve.Response deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the text is not a JSON object, for example a top-level
			// array or number, and that case is handled together with the empty case below.
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// Null and empty input both return false but still hand back a default Response,
			// because an out parameter must be assigned on every path. Callers should test the
			// return value rather than the object.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.CardEvolve.Response();
				return false;
			}
			return JsonDeserializer_Shared_CardEvolve_Response.ParseJsonObject(d, out deserializedObject, isShorten);
		}
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CardEvolve.Response deserializedObject, bool isShorten = true)
		{
			// Starts from a new default Response and assigns every field from d. This overload
			// returns true whatever d holds, so any missing key is settled inside
			// BaseJsonDeserializer.
			deserializedObject = new Shared.CardEvolve.Response();
			if (isShorten)
			{
				// The keys read here must match the ones EncodeJsonObject writes for the same
				// mode, or a round trip loses the field. The first four fields and
				// IsUserRegistered use full names in both branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardEvolve.ErrorCode>(d, "ErrorCode");
				// isShorten is forwarded so the nested CardEvolveInfo is read with the same key
				// layout as the outer object.
				deserializedObject.ResultInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.CardEvolveInfo>(d, "ResultInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.ParseJsonObject);
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				// From here the shared fields use the short keys from GetConvertDictionary; for
				// example, ServicePath is read from "P" and ResponseTimeMs from "R".
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Full-name branch: the same fields as the shortened branch, read under their
				// complete property names.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardEvolve.ErrorCode>(d, "ErrorCode");
				deserializedObject.ResultInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.CardEvolveInfo>(d, "ResultInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.ParseJsonObject);
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		public static string EncodeJsonString(Shared.CardEvolve.Response deserializedObject, bool isShorten = true)
		{
			// Serializes the dictionary built by EncodeJsonObject, so a null response becomes an
			// empty JSON object.
			return MiniJSON.Json.Serialize(JsonDeserializer_Shared_CardEvolve_Response.EncodeJsonObject(deserializedObject, isShorten));
		}
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CardEvolve.Response deserializedObject, bool isShorten = true)
		{
			// Dictionary.Add throws on a repeated key, so every key added within a branch must be
			// distinct, including any new short key.
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			// A null input returns an empty dictionary instead of throwing.
			if (deserializedObject == null) { return d; }
			if (isShorten)
			{
				// Enums are written by name through ToString, so ErrorCode is sent as its
				// identifier rather than its number.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Null references are left out instead of being written as null. The same rule
				// applies to ServicePath, MessageKey and MessageArg below.
				if (deserializedObject.ResultInfo != null)
				{
					d.Add("ResultInfo", Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.EncodeJsonObject(deserializedObject.ResultInfo, isShorten));
				}
				// Numbers and booleans are written as strings in the invariant culture, so the
				// text does not depend on the thread's culture. A ResultMoney of 1500 becomes
				// "1500", and a true NeedUpdateAsset becomes "True".
				d.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Arrays are added with no null check here, unlike the nullable strings and
				// ResultInfo.
				d.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardSlot));
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// isShorten is passed so that each mission entry is encoded with the same key
				// layout as this object.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch: the same order and null rules as the shortened branch; only
				// the keys differ.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ResultInfo != null)
				{
					d.Add("ResultInfo", Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.EncodeJsonObject(deserializedObject.ResultInfo, isShorten));
				}
				d.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardSlot));
				if (deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
