/*
 * Maps UserMonthlyInfo to and from MiniJSON data. It covers a MonthlyPopupType enum, two int
 * counters and a long Cash value. Text is checked to be a non-empty JSON object before the
 * dictionary overload fills the fields. Encoding writes all four keys on every call, since none of
 * the fields are strings that could be null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_UserMonthlyInfo
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// A new, empty dictionary is returned for either value of isPropertyToShorten.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// Returns false, with a new default UserMonthlyInfo, when the text is not a non-empty JSON object.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserMonthlyInfo deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.UserMonthlyInfo();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// Cash is read as long rather than int, so it can hold values above 2147483647. The method returns
/// true without checking that any key was present.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserMonthlyInfo deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.UserMonthlyInfo();

// Both branches read the same four keys, so the result is the same for either flag value.
if(isShorten)
{
deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MonthlyPopupType>(d, "Type");
deserializedObject.LeftDay = BaseJsonDeserializer.ParseValue<int>(d, "LeftDay");
deserializedObject.RewardCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardCount");
deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
} 
else 
{
deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MonthlyPopupType>(d, "Type");
deserializedObject.LeftDay = BaseJsonDeserializer.ParseValue<int>(d, "LeftDay");
deserializedObject.RewardCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardCount");
deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
}

return true;
}


public static string EncodeJsonString(Shared.DataClass.UserMonthlyInfo deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// Type is written as its enum name, or as its number if it matches no named member. The three
/// numbers become invariant-culture strings, so a Cash of 2500000000 becomes "2500000000".
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserMonthlyInfo deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null object returns an empty dictionary instead of throwing.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("Type", deserializedObject.Type.ToString());
dic.Add("LeftDay", deserializedObject.LeftDay.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RewardCount", deserializedObject.RewardCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
} 
else 
{
dic.Add("Type", deserializedObject.Type.ToString());
dic.Add("LeftDay", deserializedObject.LeftDay.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RewardCount", deserializedObject.RewardCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
}

return dic;
}

}

}
