/*
 * Converts a CardUniqueEmpower response between its object form and the MiniJSON dictionary or
 * JSON text form, with isShorten choosing between one-letter and full keys. The parse path turns
 * text into a dictionary and then reads each field through BaseJsonDeserializer. The encode path
 * builds a new Dictionary<string, object> that EncodeJsonString hands to MiniJSON. The result
 * fields use the CardEvolve error enum and the CardEvolveInfo converter, so this response has the
 * same fields and keys as the CardEvolve response. Nested converters receive the same isShorten
 * value, keeping one layout at every depth.
 */
namespace Shared
{
	/// <summary>
	/// "Shared.CardUniqueEmpower.Response"クラスをJsonデコードするためのクラス
	/// </summary>
	public static class JsonDeserializer_Shared_CardUniqueEmpower_Response
	{
		/// <summary>
		/// Gives an empty name for this response, in contrast with the request converter's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName() { return string.Empty; }
		/// <summary>
		/// Each call returns a new map: true gives full name → short key (MessageKey → "K"), false
		/// gives the ten pairs the other way round. ErrorCode, ResultInfo, ResultMoney,
		/// BurnCardSlot and IsUserRegistered are absent because they use their full names in both
		/// layouts.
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
		public static bool ParseJsonObject(string jsonString, out Shared.CardUniqueEmpower.Response deserializedObject, bool isShorten = true)
		{
			// A JSON array or scalar fails the cast and arrives as null, the same as unparsable
			// text, assuming MiniJSON returns null for it.
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// Returns false in that case but still assigns a default Response to satisfy the out
			// parameter, so the object alone does not show success.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.CardUniqueEmpower.Response();
				return false;
			}
			return JsonDeserializer_Shared_CardUniqueEmpower_Response.ParseJsonObject(d, out deserializedObject, isShorten);
		}
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CardUniqueEmpower.Response deserializedObject, bool isShorten = true)
		{
			// Always returns true from here; each field's value for a missing or mistyped key
			// depends on BaseJsonDeserializer.
			deserializedObject = new Shared.CardUniqueEmpower.Response();
			if (isShorten)
			{
				// The error code is parsed as Shared.CardEvolve.ErrorCode, so values must be names
				// or numbers of that enum.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardEvolve.ErrorCode>(d, "ErrorCode");
				// The nested result is read by the CardEvolveInfo parser with the same isShorten,
				// so its inner keys follow this object's layout.
				deserializedObject.ResultInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.CardEvolveInfo>(d, "ResultInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.ParseJsonObject);
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				// Shared fields switch to their short keys here; for example, a payload with "T":
				// "42" fills ProcessTimeMs and "U" fills NeedUpdateAsset.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission entries are parsed one by one through the UserMissionInfo converter,
				// again in the same key layout.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Full-name branch: the same fields as above, each read under its property name.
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
		public static string EncodeJsonString(Shared.CardUniqueEmpower.Response deserializedObject, bool isShorten = true)
		{
			// Encodes to a dictionary first and then lets MiniJSON write the text; a null response
			// yields an empty JSON object.
			return MiniJSON.Json.Serialize(JsonDeserializer_Shared_CardUniqueEmpower_Response.EncodeJsonObject(deserializedObject, isShorten));
		}
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CardUniqueEmpower.Response deserializedObject, bool isShorten = true)
		{
			// Keys must not repeat within a branch, since Dictionary.Add throws on a duplicate.
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			// An empty dictionary is the result for null input; no exception is raised.
			if (deserializedObject == null) { return d; }
			if (isShorten)
			{
				// Enum values are stored by name, for example ErrorCode and BaseErrorCode as their
				// identifiers.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// ResultInfo, ServicePath, MessageKey and MessageArg are only added when not null,
				// so a null value produces no key at all.
				if (deserializedObject.ResultInfo != null)
				{
					d.Add("ResultInfo", Shared.JsonDeserializer_Shared_DataClass_CardEvolveInfo.EncodeJsonObject(deserializedObject.ResultInfo, isShorten));
				}
				// Numeric and boolean fields become invariant-culture strings; a RequestLatency of
				// 250 is written as "250" under "L", and false is written as "False".
				d.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Both arrays in this branch, BurnCardSlot and the mission list under "M", are
				// added without a null check of their own.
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
				// Each mission is encoded by the UserMissionInfo converter with the same isShorten
				// value.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch: the same order and null handling, with complete property names
				// as keys.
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
