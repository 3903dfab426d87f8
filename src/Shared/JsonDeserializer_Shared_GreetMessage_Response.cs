/*
 * Converts a greet-message response to and from a MiniJSON dictionary, using short keys or full
 * property names depending on a bool flag. GetConvertDictionary holds the rename table.
 * ParseJsonObject creates a new response from a string or a dictionary, and EncodeJsonObject and
 * EncodeJsonString build one back. The flag is also passed to the UserMissionInfo converter, so
 * the nested mission list uses the same key form. ErrorCode, GreetMessage and IsUserRegistered
 * have no short key and appear under their full names either way. Output must be parsed with the
 * flag it was written with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

using Shared;
using Shared.DataClass;

using UnityEngine;

namespace Shared
{
public static class JsonDeserializer_Shared_GreetMessage_Response
{
	/// <summary>
	/// Returns an empty string rather than a service name, as the buy-monthly response converter
	/// does.
	/// </summary>
	public static string GetServiceName()
	{
		return string.Empty;
	}

    /// <summary>
    /// The entries are the same ten as in the buy-monthly response table. Here "L" is
    /// RequestLatency and "R" is ResponseTimeMs, not LoginId and RequestTimeMs as in the request
    /// tables, so a request table can't be used on a response. With false, each short key maps
    /// back, for example "T" to "ProcessTimeMs".
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		Dictionary<string, string> convertDic = new Dictionary<string, string>();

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

	/// <summary>
	/// Returns false with a default response for text that does not give a dictionary, or gives an
	/// empty one. Any non-empty dictionary is passed on, and the result is then true.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.GreetMessage.Response deserializedObject, bool isShorten = true)
	{
		IDictionary dic = Json.Deserialize(jsonString) as IDictionary;

		if (dic == null || dic.Count == 0)
		{
			deserializedObject = new Shared.GreetMessage.Response();
			return false;
		}

		return ParseJsonObject(dic, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Fills a fresh response field by field and returns true without checking that any expected
	/// key was found.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.GreetMessage.Response deserializedObject, bool isShorten = true)
	{
		deserializedObject = new Shared.GreetMessage.Response();

        if (isShorten)
        {
            // ErrorCode and BaseErrorCode are enums and are read with ParseEnum. On output they
            // are written as ToString names, not numbers.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GreetMessage.ErrorCode>(d, "ErrorCode");
            // GreetMessage has no short key, so both branches read it under the same name.
            deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<String>(d, "GreetMessage");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
            // Passing isShorten makes each nested mission entry be read with the same key form as
            // this response.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GreetMessage.ErrorCode>(d, "ErrorCode");
            deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<String>(d, "GreetMessage");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }

		return true;
	}

	public static string EncodeJsonString(Shared.GreetMessage.Response deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	/// <summary>
	/// A null response yields an empty dictionary.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.GreetMessage.Response deserializedObject, bool isShorten = true)
	{
		Dictionary<string, object> encodedDic = new Dictionary<string, object>();

		if (deserializedObject == null)
		{
			return encodedDic;
		}

        if (isShorten)
        {
 			encodedDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

            // GreetMessage, ServicePath, MessageKey and MessageArg are added only when non-null.
            // Keys for null strings are left out entirely.
            if (deserializedObject.GreetMessage != null)
            {
                encodedDic.Add("GreetMessage", deserializedObject.GreetMessage);
            }

            if (deserializedObject.ServicePath != null)
            {
                encodedDic.Add("P", deserializedObject.ServicePath);
            }

 			// Numeric and bool fields are stored as invariant-culture strings, not JSON numbers.
 			// For example, ProcessDelayMs 35 becomes "35" and NeedUpdateAsset false becomes
 			// "False".
 			encodedDic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("B", deserializedObject.BaseErrorCode.ToString());

            if (deserializedObject.MessageKey != null)
            {
                encodedDic.Add("K", deserializedObject.MessageKey);
            }

            if (deserializedObject.MessageArg != null)
            {
                encodedDic.Add("A", deserializedObject.MessageArg);
            }

 			// The mission list is always added under "M". EncodeArray encodes each UserMissionInfo
 			// with the same isShorten flag.
 			encodedDic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
 			encodedDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
 			// The full-name branch writes the same fields in the same order as the shortened one.
 			// Each key appears once, because a repeated key would make Dictionary.Add throw.
 			encodedDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

            if (deserializedObject.GreetMessage != null)
            {
                encodedDic.Add("GreetMessage", deserializedObject.GreetMessage);
            }

            if (deserializedObject.ServicePath != null)
            {
                encodedDic.Add("ServicePath", deserializedObject.ServicePath);
            }

 			encodedDic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

            if (deserializedObject.MessageKey != null)
            {
                encodedDic.Add("MessageKey", deserializedObject.MessageKey);
            }

            if (deserializedObject.MessageArg != null)
            {
                encodedDic.Add("MessageArg", deserializedObject.MessageArg);
            }

 			encodedDic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
 			encodedDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }

		return encodedDic;
	}
}
}
