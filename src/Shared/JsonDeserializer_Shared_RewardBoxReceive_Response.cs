/*
 * Converts a RewardBoxReceive response between object form and MiniJSON dictionaries or strings.
 * Parsing turns text into a dictionary and reads the reward fields plus common header fields.
 * Nested UserRewardInfo, MessageData and UserMissionInfo values are handled by their own
 * JsonDeserializer classes, which receive the same isShorten flag. EncodeJsonObject builds the
 * matching dictionary, and EncodeJsonString serializes it. The short keys differ from the
 * request's: here "L" is RequestLatency and "R" is ResponseTimeMs, so each GetConvertDictionary
 * fits only its own type's JSON.
 */
#pragma warning disable 109

using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared;

namespace Shared
{
public static class JsonDeserializer_Shared_RewardBoxReceive_Response
{
	/// <summary>
	/// Returns string.Empty, unlike the request classes shown, which return their request's
	/// ServiceName.
	/// </summary>
	public static string GetServiceName() {
		return string.Empty;
	}
	
	/// <summary>
	/// Covers the ten header fields that have one-letter keys. Reward fields such as ErrorCode,
	/// MailIds, Money and Message, as well as IsUserRegistered, keep full names and are absent from
	/// the map. With false the map runs from short key to full name, so "B" gives "BaseErrorCode".
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten=true)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		
		if(isPropertyToShorten)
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
		}
		else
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

	public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxReceive.Response deserializedObject, bool isShorten=true)
	{
		var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		
		// A non-dictionary or empty parse result returns false together with a default response,
		// so the out parameter is still assigned.
		if(jsonObject == null || jsonObject.Count == 0)
		{
			deserializedObject = new Shared.RewardBoxReceive.Response();
			return false;
		}
		
		return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
	}
	
	/// <summary>
	/// Returns true regardless of which keys are present. How missing or mistyped values turn out
	/// depends on BaseJsonDeserializer.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxReceive.Response deserializedObject, bool isShorten=true)
	{
		deserializedObject = new Shared.RewardBoxReceive.Response();
		
		if(isShorten)
		{
			// The reward fields from ErrorCode through Message use the same full-name keys in both
			// branches. Only the header fields from ServicePath onward switch to short keys.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxReceive.ErrorCode>(d, "ErrorCode");
			deserializedObject.MailIds = BaseJsonDeserializer.ParseArray<long>(d, "MailIds");
			deserializedObject.InvalidExist = BaseJsonDeserializer.ParseValue<bool>(d, "InvalidExist");
			deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
			deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
			deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
			deserializedObject.Fp = BaseJsonDeserializer.ParseValue<long>(d, "Fp");
			// The nested object is parsed by passing the sibling deserializer's ParseJsonObject as
			// a delegate. isShorten is passed through, so the inner keys follow the same scheme as
			// the outer ones.
			deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
			deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.MessageData>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_MessageData.ParseJsonObject);
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			// BaseErrorCode is read as a BaseSocketItem enum under "B". It is separate from the
			// reward-specific ErrorCode read above with its own enum type.
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// UpdatedMissionInfos is the only array field here with a short key, "M". Each element
			// goes through the UserMissionInfo deserializer with the same flag.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxReceive.ErrorCode>(d, "ErrorCode");
			deserializedObject.MailIds = BaseJsonDeserializer.ParseArray<long>(d, "MailIds");
			deserializedObject.InvalidExist = BaseJsonDeserializer.ParseValue<bool>(d, "InvalidExist");
			deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
			deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
			deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
			deserializedObject.Fp = BaseJsonDeserializer.ParseValue<long>(d, "Fp");
			deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
			deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.MessageData>(d, "Message", isShorten, JsonDeserializer_Shared_DataClass_MessageData.ParseJsonObject);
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
		
	public static string EncodeJsonString(Shared.RewardBoxReceive.Response deserializedObject, bool isShorten=true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxReceive.Response deserializedObject, bool isShorten=true)
	{
		var dataDictionary = new Dictionary<string, object>();
		
		// A null response yields an empty dictionary. EncodeJsonString then gives "{}", which the
		// string ParseJsonObject rejects by returning false.
		if(deserializedObject == null)
		{
			return dataDictionary;
		}
		
		if(isShorten)
		{
			// Enums are written with ToString(), which gives the member name for defined values
			// and the number otherwise. Numeric fields use invariant-culture strings, so Money
			// 1200 becomes "1200".
			dataDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			dataDictionary.Add("MailIds", BaseJsonDeserializer.EncodeArray<long>(deserializedObject.MailIds));
			dataDictionary.Add("InvalidExist", deserializedObject.InvalidExist.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
			// UserRewardInfo is added only when it is not null. It is encoded into a nested
			// dictionary by its own deserializer, using the same isShorten flag.
			if(deserializedObject.UserRewardInfo != null) {
				dataDictionary.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
			}
			// Message and the mission list are passed to EncodeArray in both branches, null or
			// not, together with the element encoder delegate.
			dataDictionary.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.MessageData>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_MessageData.EncodeJsonObject));
			// ServicePath, MessageKey and MessageArg are skipped when null, so the encoded
			// dictionary can have fewer keys than the response has fields.
			if(deserializedObject.ServicePath != null) {
				dataDictionary.Add("P", deserializedObject.ServicePath);
			}
			dataDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			// The enum name goes under "B", where ParseJsonObject reads it back with ParseEnum.
			dataDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
			if(deserializedObject.MessageKey != null) {
				dataDictionary.Add("K", deserializedObject.MessageKey);
			}
			if(deserializedObject.MessageArg != null) {
				dataDictionary.Add("A", deserializedObject.MessageArg);
			}
			dataDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			dataDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			// This branch writes the same values in the same order as the short branch and changes
			// only the header keys. A field added to one branch needs a matching line in the other
			// branch and in both ParseJsonObject branches.
			dataDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			dataDictionary.Add("MailIds", BaseJsonDeserializer.EncodeArray<long>(deserializedObject.MailIds));
			dataDictionary.Add("InvalidExist", deserializedObject.InvalidExist.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
			if(deserializedObject.UserRewardInfo != null) {
				dataDictionary.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
			}
			dataDictionary.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.MessageData>(deserializedObject.Message, isShorten, JsonDeserializer_Shared_DataClass_MessageData.EncodeJsonObject));
			if(deserializedObject.ServicePath != null) {
				dataDictionary.Add("ServicePath", deserializedObject.ServicePath);
			}
			dataDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
			if(deserializedObject.MessageKey != null) {
				dataDictionary.Add("MessageKey", deserializedObject.MessageKey);
			}
			if(deserializedObject.MessageArg != null) {
				dataDictionary.Add("MessageArg", deserializedObject.MessageArg);
			}
			dataDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			dataDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		
		return dataDictionary;
	}
}
}
