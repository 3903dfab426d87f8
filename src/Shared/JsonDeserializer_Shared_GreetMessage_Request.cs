/*
 * Converts a greet-message request to and from a MiniJSON dictionary, using short keys ("R", "V",
 * "L", "S") or full property names depending on a bool flag. GetConvertDictionary gives the table
 * between the two forms. ParseJsonObject fills a new request from a string or a dictionary, and
 * EncodeJsonObject and EncodeJsonString go the other way. GreetMessage, ProcessTimeMs and
 * IsUserRegistered are never shortened. A request must be parsed with the same flag it was encoded
 * with, because the two branches use different keys.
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
public static class JsonDeserializer_Shared_GreetMessage_Request
{
	/// <summary>
	/// Returns the request type's ServiceName value.
	/// </summary>
	public static string GetServiceName()
	{
		return Shared.GreetMessage.Request.ServiceName;
	}

    /// <summary>
    /// With true, the table maps full names to short keys, such as "SessionId" to "S". With false,
    /// it maps short keys back to full names. The entries are the same as the buy-monthly request's
    /// table, but a new dictionary is built on each call.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		Dictionary<string, string> convertDic = new Dictionary<string, string>();

        if (isPropertyToShorten)
        {
            convertDic.Add("RequestTimeMs", "R");
            convertDic.Add("VersionTimeMs", "V");
            convertDic.Add("LoginId", "L");
            convertDic.Add("SessionId", "S");
        }
        else
        {
            convertDic.Add("R", "RequestTimeMs");
            convertDic.Add("V", "VersionTimeMs");
            convertDic.Add("L", "LoginId");
            convertDic.Add("S", "SessionId");
        }

        return convertDic;
	}

	/// <summary>
	/// Returns false with a default request when the text does not yield a dictionary, or yields
	/// one with no keys. Otherwise the result comes from the dictionary overload, which is always
	/// true.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.GreetMessage.Request deserializedObject, bool isShorten = true)
	{
		IDictionary dic = Json.Deserialize(jsonString) as IDictionary;

		if (dic == null || dic.Count == 0)
		{
			deserializedObject = new Shared.GreetMessage.Request();
			return false;
		}

		return ParseJsonObject(dic, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Always hands back a new request and returns true, whichever keys are present.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.GreetMessage.Request deserializedObject, bool isShorten = true)
	{
		deserializedObject = new Shared.GreetMessage.Request();

        if (isShorten)
        {
            // GreetMessage is read under its full name in both branches, so shortening never
            // changes it.
            deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<String>(d, "GreetMessage");
            // The @ prefix only escapes the identifier and names the same out variable.
            @deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            @deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            @deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
            @deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
            @deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<String>(d, "GreetMessage");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }

		return true;
	}

	public static string EncodeJsonString(Shared.GreetMessage.Request deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	/// <summary>
	/// A null request gives an empty dictionary, so EncodeJsonString produces an empty JSON object.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.GreetMessage.Request deserializedObject, bool isShorten = true)
	{
		Dictionary<string, object> encodedDic = new Dictionary<string, object>();

		if (deserializedObject == null)
		{
			return encodedDic;
		}

        if (isShorten)
        {
            // GreetMessage, LoginId and SessionId are written only when non-null. Parsing the
            // output therefore finds those keys absent rather than holding JSON null.
            if (deserializedObject.GreetMessage != null)
            {
                encodedDic.Add("GreetMessage", deserializedObject.GreetMessage);
            }

 			// Int64 timestamps are stored as invariant-culture strings, so RequestTimeMs 1700
 			// becomes "1700". IsUserRegistered is written the same way and becomes "True" or
 			// "False".
 			encodedDic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

            if (deserializedObject.LoginId != null)
            {
                encodedDic.Add("L", deserializedObject.LoginId);
            }

            if (deserializedObject.SessionId != null)
            {
                encodedDic.Add("S", deserializedObject.SessionId);
            }

            encodedDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            if (deserializedObject.GreetMessage != null)
            {
                encodedDic.Add("GreetMessage", deserializedObject.GreetMessage);
            }

 			encodedDic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

            if (deserializedObject.LoginId != null)
            {
                encodedDic.Add("LoginId", deserializedObject.LoginId);
            }

            if (deserializedObject.SessionId != null)
            {
                encodedDic.Add("SessionId", deserializedObject.SessionId);
            }

            encodedDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }

		return encodedDic;
	}
}
}
