/*
 * Converts a crafting-create response between a Shared.CraftCreate.Response object and MiniJSON
 * data. It follows the same parse path (string, then IDictionary, then object) and the same encode
 * path (object, then dictionary, then string) as the request converter. The response adds an
 * ErrorCode enum, a nested UserRewardInfo, a ResultMoney value and a list of UpdatedMissionInfos.
 * The nested reward and the mission list are passed to their own converters, together with the
 * same shorten flag, so the whole tree uses one key set. The letters used here overlap with the
 * request's letters but mean different fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
public static class JsonDeserializer_Shared_CraftCreate_Response
{
	public static string GetServiceName()
	{
		return string.Empty;
	}

	/// <summary>
	/// Covers the ten base response fields that have one-letter keys. The letters do not match the
	/// request's: "L" is RequestLatency here but LoginId in the request, and "R" is ResponseTimeMs
	/// here but RequestTimeMs there. A table must therefore only be applied to its own message
	/// type. ErrorCode, UserRewardInfo, ResultMoney and IsUserRegistered are not in the table.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		var dic = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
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
		} else
		{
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
	/// Returns false with an empty response when the text is not a non-empty JSON object. Otherwise
	/// it parses through the dictionary overload.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.CraftCreate.Response deserializedObject, bool isShorten = true)
	{
		var obj = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		if (obj == null || obj.Count == 0) {
			deserializedObject = new Shared.CraftCreate.Response();
			return false;
		}
		return ParseJsonObject(obj, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Always returns true with a freshly created response. How an absent key is handled depends
	/// entirely on the BaseJsonDeserializer helpers.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.CraftCreate.Response deserializedObject, bool isShorten = true)
	{
		// NOTE: 今回はクラスオブジェクトを返す。
		deserializedObject = new Shared.CraftCreate.Response();
		if (isShorten) {
			// ErrorCode keeps its full key even in short mode, and it is turned into the
			// CraftCreate-specific enum, which is a different type from BaseErrorCode under "B".
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftCreate.ErrorCode>(d, "ErrorCode");
			// The shorten flag is passed on, so the nested reward's own keys are read with the
			// same key set as this object. A full-key reward inside a short-key response would not
			// match.
			deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
			deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// The mission list under "M" is read item by item through the mission-info converter's
			// dictionary parser, again with the same shorten flag.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			// Mirrors the short branch field for field, with only the seven shortened keys spelled
			// out. Any field added to one branch needs the same line in the other.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftCreate.ErrorCode>(d, "ErrorCode");
			deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
			deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}

	public static string EncodeJsonString(Shared.CraftCreate.Response deserializedObject, bool isShorten = true)
	{
		var d = EncodeJsonObject(deserializedObject, isShorten);
		var jsonStr = MiniJSON.Json.Serialize(d);
		return jsonStr;
	}

	/// <summary>
	/// A null response gives an empty dictionary. Reference fields are skipped when null, except
	/// the mission list, and value fields are always written as strings.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.CraftCreate.Response deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		if (deserializedObject == null)
		{
			return d;
		}
		if (isShorten) {
			// Enum ToString writes the member name rather than its number, which is why ParseEnum
			// is used on the read side.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			// A null reward is left out, not written as an empty object.
			if (deserializedObject.UserRewardInfo != null)
			{
				d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
			}
			d.Add("ResultMoney", deserializedObject.ResultMoney.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.ServicePath != null)
			{
				d.Add("P", deserializedObject.ServicePath);
			}
			d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			// Writes "True" or "False", because bool formatting does not depend on culture.
			d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("B", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null)
			{
				d.Add("K", deserializedObject.MessageKey);
			}
			if (deserializedObject.MessageArg != null)
			{
				d.Add("A", deserializedObject.MessageArg);
			}
			// Unlike the other reference fields, "M" is added without a null check. The value is
			// whatever EncodeArray returns for the list, so the key is always present in the
			// output.
			d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else{
			// Same field order and the same null rules as the short branch, with full property
			// names as keys.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			if (deserializedObject.UserRewardInfo != null)
			{
				d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
			}
			d.Add("ResultMoney", deserializedObject.ResultMoney.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.ServicePath != null)
			{
				d.Add("ServicePath", deserializedObject.ServicePath);
			}
			d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null)
			{
				d.Add("MessageKey", deserializedObject.MessageKey);
			}
			if (deserializedObject.MessageArg != null)
			{
				d.Add("MessageArg", deserializedObject.MessageArg);
			}
			d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}
}
