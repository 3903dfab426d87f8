/*
 * Converts a RewardBoxReceive request, which carries mail ids and a BuildRewardData flag, between
 * object form and MiniJSON dictionaries or strings. The string ParseJsonObject overload parses
 * text with MiniJSON and passes the dictionary to the IDictionary overload. EncodeJsonString wraps
 * EncodeJsonObject in the same way. The isShorten flag picks one-letter keys for RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId. MailIds, BuildRewardData, ProcessTimeMs and
 * IsUserRegistered keep their full names in both schemes.
 */
#pragma warning disable 109

using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared;

namespace Shared
{
public static class JsonDeserializer_Shared_RewardBoxReceive_Request
{
	public static string GetServiceName() {
		return Shared.RewardBoxReceive.Request.ServiceName;
	}
	
	/// <summary>
	/// Builds a new map per call: full name to short key when true, and short key to full name when
	/// false. It lists only the four renamed fields, so the fields that keep full names have no
	/// entry.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten=true)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		if(isPropertyToShorten)
		{
			dic.Add("RequestTimeMs", "R");
			dic.Add("VersionTimeMs", "V");
			dic.Add("LoginId", "L");
			dic.Add("SessionId", "S");
		}
		else
		{
			dic.Add("R", "RequestTimeMs");
			dic.Add("V", "VersionTimeMs");
			dic.Add("L", "LoginId");
			dic.Add("S", "SessionId");
		}
		return dic;
	}

	public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxReceive.Request deserializedObject, bool isShorten=true)
	{
		var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		
		// Null, non-object and empty parse results all return false and put a default request in
		// the out parameter, so the caller still receives an object.
		if(jsonObject == null || jsonObject.Count == 0)
		{
			deserializedObject = new Shared.RewardBoxReceive.Request();
			return false;
		}
		
		return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
	}
	
	/// <summary>
	/// Returns true without checking which keys were found. Each field is read by
	/// BaseJsonDeserializer under the key that isShorten selects.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxReceive.Request deserializedObject, bool isShorten=true)
	{
		deserializedObject = new Shared.RewardBoxReceive.Request();
		
		if(isShorten)
		{
			// MailIds and BuildRewardData have no short form, so this line and the next are
			// identical to their lines in the full-name branch. ParseArray reads the JSON list
			// stored under "MailIds".
			deserializedObject.MailIds = BaseJsonDeserializer.ParseArray<long>(d, "MailIds");
			deserializedObject.BuildRewardData = BaseJsonDeserializer.ParseValue<bool>(d, "BuildRewardData");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			deserializedObject.MailIds = BaseJsonDeserializer.ParseArray<long>(d, "MailIds");
			deserializedObject.BuildRewardData = BaseJsonDeserializer.ParseValue<bool>(d, "BuildRewardData");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		
		return true;
	}
		
	public static string EncodeJsonString(Shared.RewardBoxReceive.Request deserializedObject, bool isShorten=true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxReceive.Request deserializedObject, bool isShorten=true)
	{
		var dataDictionary = new Dictionary<string, object>();
		
		// Encoding a null request yields an empty dictionary. That dictionary serializes to "{}"
		// and makes the string ParseJsonObject return false on the way back.
		if(deserializedObject == null)
		{
			return dataDictionary;
		}
		
		if(isShorten)
		{
			// MailIds goes through BaseJsonDeserializer.EncodeArray. BuildRewardData and the
			// numbers are written as invariant-culture strings: BuildRewardData true becomes
			// "True", and VersionTimeMs 42 becomes "42" under "V".
			dataDictionary.Add("MailIds", BaseJsonDeserializer.EncodeArray<long>(deserializedObject.MailIds));
			dataDictionary.Add("BuildRewardData", deserializedObject.BuildRewardData.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			// A null LoginId or SessionId is omitted from the dictionary instead of being stored
			// as a null value. Each key appears once per branch, as Dictionary.Add requires.
			if(deserializedObject.LoginId != null) {
				dataDictionary.Add("L", deserializedObject.LoginId);
			}
			if(deserializedObject.SessionId != null) {
				dataDictionary.Add("S", deserializedObject.SessionId);
			}
			dataDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			dataDictionary.Add("MailIds", BaseJsonDeserializer.EncodeArray<long>(deserializedObject.MailIds));
			dataDictionary.Add("BuildRewardData", deserializedObject.BuildRewardData.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if(deserializedObject.LoginId != null) {
				dataDictionary.Add("LoginId", deserializedObject.LoginId);
			}
			if(deserializedObject.SessionId != null) {
				dataDictionary.Add("SessionId", deserializedObject.SessionId);
			}
			dataDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		
		return dataDictionary;
	}
}
}
