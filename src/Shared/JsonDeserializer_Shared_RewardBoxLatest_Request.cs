#pragma warning disable 109

using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared;

namespace Shared
{
public static class JsonDeserializer_Shared_RewardBoxLatest_Request
{
	public static string GetServiceName() {
		return Shared.RewardBoxLatest.Request.ServiceName;
	}
	
	/// <summary>
	/// Builds a new map on each call, so callers may change it. With true it maps full name to
	/// short key, and with false the reverse. It holds only the four renamed fields, so looking up
	/// ProcessTimeMs or IsUserRegistered finds nothing.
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

	public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxLatest.Request deserializedObject, bool isShorten=true)
	{
		var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
		
		// A result that is not a dictionary (such as null or a JSON array), or an empty object
		// "{}", counts as failure. The out value is still set to a new default request, so callers
		// never see an unassigned object.
		if(jsonObject == null || jsonObject.Count == 0)
		{
			deserializedObject = new Shared.RewardBoxLatest.Request();
			return false;
		}
		
		return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
	}
	
	public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxLatest.Request deserializedObject, bool isShorten=true)
	{
		deserializedObject = new Shared.RewardBoxLatest.Request();
		
		if(isShorten)
		{
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
			// ProcessTimeMs and IsUserRegistered are read under their full names even in the short
			// scheme, matching how EncodeJsonObject writes them.
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		
		return true;
	}
		
	public static string EncodeJsonString(Shared.RewardBoxLatest.Request deserializedObject, bool isShorten=true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	public static Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxLatest.Request deserializedObject, bool isShorten=true)
	{
		var dataDictionary = new Dictionary<string, object>();
		
		// A null request yields an empty dictionary. EncodeJsonString then produces "{}", which
		// the string ParseJsonObject rejects by returning false.
		if(deserializedObject == null)
		{
			return dataDictionary;
		}
		
		if(isShorten)
		{
			// Values are stored as invariant-culture strings, independent of the thread's culture:
			// RequestTimeMs 1500 becomes "1500" under "R", and IsUserRegistered true becomes
			// "True". Null LoginId or SessionId is left out instead of being written as null.
			dataDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dataDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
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
