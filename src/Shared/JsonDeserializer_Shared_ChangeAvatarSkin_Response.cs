/*
 * Converts a ChangeAvatarSkin response between its object form and a MiniJSON dictionary or
 * string, in a short-key or full-name form chosen by a flag. It follows the same field-by-field
 * parse and encode path as the BuyAvatarSkin response converter. Besides the ten base fields and
 * IsUserRegistered, it carries only ErrorCode and SkinIndex; there is no TokenItemData,
 * AvatarSkins, Cash or FreeCash. The UpdatedMissionInfos list is delegated to the UserMissionInfo
 * converter with the same flag, and the key names in GetConvertDictionary, ParseJsonObject and
 * EncodeJsonObject must be kept in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
#region Enum

#endregion

#region Shared.ChangeAvatarSkin.Response

public static class JsonDeserializer_Shared_ChangeAvatarSkin_Response
{
    /// <summary>
    /// Returns a literal, as the BuyAvatarSkin response converter does, instead of reading a
    /// ServiceName constant.
    /// </summary>
    public static string GetServiceName()
    {
        return "";
    }
    
    /// <summary>
    /// Gives the same ten pairs as the BuyAvatarSkin response map; e.g. with false, "T" maps to
    /// "ProcessTimeMs". ErrorCode, SkinIndex and IsUserRegistered have no entry because they keep
    /// their names.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
    	// Save as a temp
		Dictionary<string, string> convertDic = new Dictionary<string, string>();
		
		// Property to Shorten
		if (isPropertyToShorten == true)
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
		
		// Shorten to Property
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

    /// <summary>
    /// An empty object "{}" also fails here because its Count is 0, so the caller gets false and a
    /// default response for it, just as for malformed text.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.ChangeAvatarSkin.Response deserializedObject, bool isShorten = true)
    {
        // The input must parse to a JSON object. For anything else the "as" cast yields null, which
        // is handled the same way as an empty object.
        var dict = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (dict == null || dict.Count <= 0)
        {
            deserializedObject = new Shared.ChangeAvatarSkin.Response();
            return false;
        }
        return ParseJsonObject(dict, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true and a new response, reading each field under the key chosen by
    /// isShorten. The result does not tell whether any expected key was present.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.ChangeAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
        deserializedObject = new Shared.ChangeAvatarSkin.Response();
		if (isShorten == true)
		{
			// ErrorCode uses the ChangeAvatarSkin enum, while BaseErrorCode below uses the shared
			// BaseSocketItem enum.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeAvatarSkin.ErrorCode>(d, "ErrorCode");
			// SkinIndex is read as an int array, the shape that EncodeJsonObject writes with
			// EncodeArray.
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// The mission list is parsed element by element through UserMissionInfo's
			// ParseJsonObject, with the flag forwarded so nested keys use the same form.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			// This branch has the same fields and order as the short branch; only the ten base
			// keys use full names.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeAvatarSkin.ErrorCode>(d, "ErrorCode");
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}
	
	public static string EncodeJsonString(Shared.ChangeAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// Returns an empty dictionary for a null response. Otherwise it writes every field under the
	/// key for the chosen form, in the same order ParseJsonObject reads them.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.ChangeAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
		// Save as a temp
		Dictionary<string, object> d = new Dictionary<string, object>();
		if (deserializedObject == null) return d;
		
		if (isShorten == true)
		{
			// ErrorCode and BaseErrorCode are written with Enum.ToString, giving the member name
			// for a defined value.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			// SkinIndex and the mission list are always added, even when null; what EncodeArray
			// yields in that case is decided there.
			d.Add("SkinIndex", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SkinIndex));
			// ServicePath, MessageKey and MessageArg are omitted when null instead of being
			// written as a null value.
			if (deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
			// The Int64 timing fields are written as invariant-culture digits, e.g. a
			// RequestLatency of 25 becomes "25".
			d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			// NeedUpdateAsset and IsUserRegistered are written as "True" or "False".
			d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("B", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
			if (deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
			d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			d.Add("SkinIndex", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SkinIndex));
			if (deserializedObject.ServicePath != null) d.Add("ServicePath", deserializedObject.ServicePath);
			d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
			d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
			if (deserializedObject.MessageKey != null) d.Add("MessageKey", deserializedObject.MessageKey);
			if (deserializedObject.MessageArg != null) d.Add("MessageArg", deserializedObject.MessageArg);
			d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}
#endregion
}
