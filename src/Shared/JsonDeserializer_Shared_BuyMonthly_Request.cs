/*
 * Converts a buy-monthly request to and from a MiniJSON dictionary, using either short keys or
 * full property names depending on a bool flag. GetConvertDictionary gives the rename table
 * between the two key forms. ParseJsonObject fills a new request from a string or a dictionary,
 * and EncodeJsonObject and EncodeJsonString go the other way. Data must be parsed with the same
 * flag it was encoded with, because each branch reads and writes a different set of keys. Only
 * four properties have short keys; ItemId, ProcessTimeMs and IsUserRegistered keep their full
 * names in both forms.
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
public static class JsonDeserializer_Shared_BuyMonthly_Request
{
	/// <summary>
	/// Returns the request type's own ServiceName value. The matching response converter returns an
	/// empty string instead.
	/// </summary>
	public static string GetServiceName()
	{
		return Shared.BuyMonthly.Request.ServiceName;
	}

    /// <summary>
    /// With true, the table maps full names to short keys, so "LoginId" becomes "L". With false, it
    /// maps back, so "L" becomes "LoginId". These keys match the shortened branches of
    /// ParseJsonObject and EncodeJsonObject. A new dictionary is built on every call, so a caller
    /// may change it freely.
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
	/// Returns false with a default-constructed request in two cases: the text does not deserialize
	/// to a dictionary (for example a JSON array or a null parse result), or it is an empty object
	/// "{}". Any other dictionary goes to the overload below, which returns true.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.BuyMonthly.Request deserializedObject, bool isShorten = true)
	{
		IDictionary dic = Json.Deserialize(jsonString) as IDictionary;

		if (dic == null || dic.Count == 0)
		{
			deserializedObject = new Shared.BuyMonthly.Request();
			return false;
		}

		return ParseJsonObject(dic, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Always builds a new request and returns true, without checking which keys are present.
	/// Absent fields get whatever ParseValue yields for them. When isShorten is true it reads "R",
	/// "V", "L" and "S"; when false it reads the full names.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.BuyMonthly.Request deserializedObject, bool isShorten = true)
	{
		deserializedObject = new Shared.BuyMonthly.Request();

        if (isShorten)
        {
            deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemId");
            // The @ prefix only escapes the identifier, so it names the same out variable as the
            // lines without it.
            @deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            @deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            @deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
            @deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
            @deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemId");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }

		return true;
	}

	public static string EncodeJsonString(Shared.BuyMonthly.Request deserializedObject, bool isShorten = true)
	{
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	/// <summary>
	/// A null request gives an empty dictionary, which EncodeJsonString serializes as an empty JSON
	/// object.
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.BuyMonthly.Request deserializedObject, bool isShorten = true)
	{
		Dictionary<string, object> encodedDic = new Dictionary<string, object>();

		if (deserializedObject == null)
		{
			return encodedDic;
		}

        if (isShorten)
        {
 			// Numbers and the bool are stored as invariant-culture strings, so they come out the
 			// same on any locale. For example, ItemId 7 becomes "7" and IsUserRegistered false
 			// becomes "False".
 			encodedDic.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
 			encodedDic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

            // A null string is left out rather than stored as null, so a request with no LoginId
            // has no "L" key at all. Each key is added only once per branch, and Dictionary.Add
            // would throw if a new field reused an existing key.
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
 			encodedDic.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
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
