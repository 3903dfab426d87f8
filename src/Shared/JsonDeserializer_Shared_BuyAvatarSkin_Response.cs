/*
 * Converts a BuyAvatarSkin response between its object form and a MiniJSON dictionary or string,
 * in short-key or full-name form. Parsing turns the string into a dictionary, then fills a new
 * response field by field, handing the nested TokenItemData and the UpdatedMissionInfos list to
 * the UserItemData and UserMissionInfo converters with the same flag so nested keys follow the
 * same form. Encoding walks the same fields in the same order and gives the dictionary to
 * MiniJSON. The ten common response fields get one-letter keys; ErrorCode, SkinIndex, AvatarSkins,
 * TokenItemData, Cash, FreeCash and IsUserRegistered keep their names.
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

#region Shared.BuyAvatarSkin.Response

public static class JsonDeserializer_Shared_BuyAvatarSkin_Response
{
    /// <summary>
    /// Returns a literal rather than a constant from the response type, unlike the request
    /// converter, which reads Request.ServiceName.
    /// </summary>
    public static string GetServiceName()
    {
        return "";
    }
    
    /// <summary>
    /// Each call returns a new map. The letters reuse ones the request converter gives other
    /// meanings: here "L" is RequestLatency and "R" is ResponseTimeMs, whereas in the request "L"
    /// is LoginId and "R" is RequestTimeMs. A short-key dictionary must therefore be read with the
    /// converter of its own type.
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
    /// Returns false with a default response when the text is not a non-empty JSON object, e.g.
    /// "[]" or "{}". Otherwise it delegates to the dictionary overload and returns that overload's
    /// result.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.BuyAvatarSkin.Response deserializedObject, bool isShorten = true)
    {
        // The input must be a JSON object. A null result from the cast is handled the same way as
        // an empty object.
        var dict = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (dict == null || dict.Count <= 0)
        {
            deserializedObject = new Shared.BuyAvatarSkin.Response();
            return false;
        }
        return ParseJsonObject(dict, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true and fills a new response; the flag chooses the key each base field is
    /// read from, and it is passed on to the nested converters.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.BuyAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
        deserializedObject = new Shared.BuyAvatarSkin.Response();
		if (isShorten == true)
		{
			// ErrorCode and BaseErrorCode come back through ParseEnum, matching EncodeJsonObject,
			// which writes them with Enum.ToString.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyAvatarSkin.ErrorCode>(d, "ErrorCode");
			// On the response, SkinIndex is an int array, even though the request carries a single
			// int under the same key.
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
			deserializedObject.AvatarSkins = BaseJsonDeserializer.ParseArray<int>(d, "AvatarSkins");
			// TokenItemData is parsed by passing UserItemData's ParseJsonObject as a delegate,
			// with isShorten forwarded so its inner keys are read in the same form.
			deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
			deserializedObject.Cash = BaseJsonDeserializer.ParseValue<Int64>(d, "Cash");
			deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<Int64>(d, "FreeCash");
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
			// Each element of the "M" array is handed to UserMissionInfo's ParseJsonObject with
			// the same flag.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			// The full-name branch reads the same fields in the same order; only the ten base keys
			// differ from the short branch.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyAvatarSkin.ErrorCode>(d, "ErrorCode");
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
			deserializedObject.AvatarSkins = BaseJsonDeserializer.ParseArray<int>(d, "AvatarSkins");
			deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
			deserializedObject.Cash = BaseJsonDeserializer.ParseValue<Int64>(d, "Cash");
			deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<Int64>(d, "FreeCash");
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
	
	public static string EncodeJsonString(Shared.BuyAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	/// <summary>
	/// Produces the dictionary that EncodeJsonString serializes, and a null response yields an
	/// empty dictionary. Key names must stay in step with ParseJsonObject and GetConvertDictionary,
	/// or values written under one key will not be read back from it.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.BuyAvatarSkin.Response deserializedObject, bool isShorten = true)
	{
		// Save as a temp
		Dictionary<string, object> d = new Dictionary<string, object>();
		if (deserializedObject == null) return d;
		
		if (isShorten == true)
		{
			// Enums are written with Enum.ToString, which gives the member name for a defined
			// value and the number otherwise.
			d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
			// The int arrays and the mission list go through BaseJsonDeserializer.EncodeArray and
			// are added even when null. TokenItemData, ServicePath, MessageKey and MessageArg, by
			// contrast, are left out when null.
			d.Add("SkinIndex", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.SkinIndex));
			d.Add("AvatarSkins", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.AvatarSkins));
			// TokenItemData is encoded through UserItemData's own EncodeJsonObject with the same
			// flag, so its nested keys match the outer form.
			if (deserializedObject.TokenItemData != null) d.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
			// Cash and FreeCash are Int64 values written as invariant-culture text, e.g. 1234567
			// becomes "1234567".
			d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
			d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
			d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
			d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
			// NeedUpdateAsset becomes "True" or "False".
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
			d.Add("AvatarSkins", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.AvatarSkins));
			if (deserializedObject.TokenItemData != null) d.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
			d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
			d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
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
