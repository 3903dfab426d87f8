/*
 * Converts a crafting-data response between a Shared.CraftData.Response object and MiniJSON data.
 * It uses the same string-to-dictionary-to-object parse path and the reverse encode path as the
 * other converters. Its fields are the shared base response fields, a CraftData-specific ErrorCode
 * and the UpdatedMissionInfos list. It has no reward or money fields. The short-key letters match
 * the crafting-create response, so the two response types encode their common fields the same way.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
public static class JsonDeserializer_Shared_CraftData_Response
{
	public static string GetServiceName()
	{
		return string.Empty;
	}

	/// <summary>
	/// Gives the same ten base-field mappings as the crafting-create response, in either direction.
	/// ErrorCode and IsUserRegistered keep their full names and are not listed.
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
	/// A non-dictionary or empty parse result gives false and a blank response. A populated object
	/// goes on to field-by-field parsing.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.CraftData.Response deserializedObject, bool isShorten = true)
	{
		var obj = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		if (obj == null || obj.Count == 0) {
			deserializedObject = new Shared.CraftData.Response();
			return false;
		}
		return ParseJsonObject(obj, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Never returns false: once a dictionary is passed in, the result is a new response filled
	/// from whatever keys the helpers find.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.CraftData.Response deserializedObject, bool isShorten = true)
	{
		// NOTE: 今回はクラスオブジェクトを返す。
		deserializedObject = new Shared.CraftData.Response();
		if (isShorten) {
			// Parsed as Shared.CraftData.ErrorCode, not as the CraftCreate enum, even though the
			// JSON key "ErrorCode" is the same in both responses.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftData.ErrorCode>(d, "ErrorCode");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// Each mission entry is parsed by the mission-info converter in the same key mode, so
			// nested keys must follow the outer flag.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		} else {
			// Full-key branch. The key strings equal the property names, and only the base fields
			// differ from the short branch above.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftData.ErrorCode>(d, "ErrorCode");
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

	public static string EncodeJsonString(Shared.CraftData.Response deserializedObject, bool isShorten = true)
	{
		var d = EncodeJsonObject(deserializedObject, isShorten);
		var jsonStr = MiniJSON.Json.Serialize(d);
		return jsonStr;
	}

	/// <summary>
	/// A null response encodes to an empty dictionary. Numbers use the invariant culture, so a
	/// ResponseTimeMs of 1500 becomes "1500", and enums are written by name.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.CraftData.Response deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		if (deserializedObject == null)
		{
			return d;
		}
		if (isShorten) {
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			// A null ServicePath, MessageKey or MessageArg is omitted, so a parser reading this
			// output finds the key absent rather than null.
			if (deserializedObject.ServicePath != null)
			{
				d.Add("P", deserializedObject.ServicePath);
			}
			d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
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
			// "M" is always written, with no null check, and holds whatever EncodeArray produces
			// from the list, encoded with the mission-info converter.
			d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else{
			// Full-name counterpart of the short branch: the values and omission rules are the
			// same, and only the base-field keys change.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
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
