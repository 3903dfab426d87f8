/*
 * Converts a buy-monthly response to and from a MiniJSON dictionary, using short keys or full
 * property names depending on a bool flag. GetConvertDictionary holds the rename table.
 * ParseJsonObject builds a new response from a string or a dictionary, and EncodeJsonObject and
 * EncodeJsonString write one back. Both directions pass the same flag down to the UserMissionInfo
 * converter for the nested mission list. ErrorCode and IsUserRegistered have no short key and keep
 * their full names in both forms. Encoding and parsing must use the same flag, since each branch
 * uses a different set of keys.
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
public static class JsonDeserializer_Shared_BuyMonthly_Response
{
	/// <summary>
	/// Returns an empty string rather than a service name; only the request converters here return
	/// one.
	/// </summary>
	public static string GetServiceName()
	{
		return string.Empty;
	}

    /// <summary>
    /// Ten properties have short keys, and the letters only mean something within this table. Here
    /// "L" is RequestLatency and "R" is ResponseTimeMs, while in the request table they stand for
    /// LoginId and RequestTimeMs, so the two tables can't be swapped. ProcessTimeMs is shortened to
    /// "T" here but is never shortened in the request.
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
	/// Returns false with a default response when the text does not give a dictionary, or gives an
	/// empty one. Any dictionary with at least one key, even an unrelated key, goes on to the
	/// overload below and returns true.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.BuyMonthly.Response deserializedObject, bool isShorten = true)
	{
		IDictionary dic = Json.Deserialize(jsonString) as IDictionary;

		if (dic == null || dic.Count == 0)
		{
			deserializedObject = new Shared.BuyMonthly.Response();
			return false;
		}

		return ParseJsonObject(dic, out deserializedObject, isShorten);
	}

	/// <summary>
	/// No key is required. A new response is filled field by field, and true is returned whichever
	/// keys were found.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.BuyMonthly.Response deserializedObject, bool isShorten = true)
	{
		deserializedObject = new Shared.BuyMonthly.Response();

        if (isShorten)
        {
            // The two enum fields are read with ParseEnum rather than ParseValue. EncodeJsonObject
            // writes them with ToString, which gives the member name for a defined value.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyMonthly.ErrorCode>(d, "ErrorCode");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
            // The flag is passed on so that each mission entry is read with the same key form as
            // the surrounding response. Each element is parsed by the UserMissionInfo converter's
            // dictionary overload.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyMonthly.ErrorCode>(d, "ErrorCode");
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

	public static string EncodeJsonString(Shared.BuyMonthly.Response deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	public static Dictionary<string, object> EncodeJsonObject(Shared.BuyMonthly.Response deserializedObject, bool isShorten = true)
	{
		Dictionary<string, object> encodedDic = new Dictionary<string, object>();

		// A null response encodes as an empty dictionary, so EncodeJsonString produces an empty
		// JSON object.
		if (deserializedObject == null)
		{
			return encodedDic;
		}

        if (isShorten)
        {
 			// ErrorCode is written by name. The numbers and bools that follow are written as
 			// invariant-culture strings, so RequestLatency 120 becomes "120" and NeedUpdateAsset
 			// true becomes "True".
 			encodedDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

            // ServicePath, MessageKey and MessageArg are written only when non-null. A response
            // without a message therefore has no "K" or "A" key, rather than a JSON null.
            if (deserializedObject.ServicePath != null)
            {
                encodedDic.Add("P", deserializedObject.ServicePath);
            }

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

 			// The "M" entry is always added, whatever the list holds. EncodeArray produces the
 			// stored value and encodes each UserMissionInfo in the same key form as the response.
 			encodedDic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
 			encodedDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
 			// The full-name branch mirrors the shortened one key for key. Each key is added once,
 			// and Dictionary.Add would throw if a new field reused a name already in this branch.
 			encodedDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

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
