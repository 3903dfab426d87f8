/*
 * Maps ShopItemLimitInfo to and from MiniJSON data. It handles two long timestamps in
 * milliseconds, two int counts and a ShopItemDailyLimit enum. Text is deserialized and passed to
 * the IDictionary overload only if it is a non-empty object, and encoding builds a dictionary that
 * MiniJSON serializes. This type has no string fields, so the encoded dictionary always holds
 * exactly five keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ShopItemLimitInfo
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// Returns a new, empty dictionary whatever the argument is.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// Fails with a default object both when the text is not a JSON object and when the object is
/// empty. The out parameter is therefore never left null.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShopItemLimitInfo deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.ShopItemLimitInfo();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// StartTimeMs and EndTimeMs are read as long, not int, because millisecond values pass the int
/// limit of 2147483647 quickly. The method returns true without checking whether any of the keys
/// was present.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShopItemLimitInfo deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.ShopItemLimitInfo();

// The two branches read identical keys, so the flag has no effect on the parsed fields.
if(isShorten)
{
deserializedObject.StartTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "StartTimeMs");
deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "EndTimeMs");
deserializedObject.RemainingCount = BaseJsonDeserializer.ParseValue<int>(d, "RemainingCount");
deserializedObject.TotalCount = BaseJsonDeserializer.ParseValue<int>(d, "TotalCount");
deserializedObject.DailyLimitType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopItemDailyLimit>(d, "DailyLimitType");
} 
else 
{
deserializedObject.StartTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "StartTimeMs");
deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "EndTimeMs");
deserializedObject.RemainingCount = BaseJsonDeserializer.ParseValue<int>(d, "RemainingCount");
deserializedObject.TotalCount = BaseJsonDeserializer.ParseValue<int>(d, "TotalCount");
deserializedObject.DailyLimitType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopItemDailyLimit>(d, "DailyLimitType");
}

return true;
}


/// <summary>
/// Serializes the dictionary from EncodeJsonObject. A null object comes out as an empty JSON
/// object.
/// </summary>
public static string EncodeJsonString(Shared.DataClass.ShopItemLimitInfo deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// Every field, the timestamps included, is written as an invariant-culture digit string, so a long
/// such as 3000000000 is written as "3000000000" with no group separators. DailyLimitType is
/// written as its enum name.
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShopItemLimitInfo deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null object returns an empty dictionary, so callers get an empty object instead of an
// exception.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("StartTimeMs", deserializedObject.StartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RemainingCount", deserializedObject.RemainingCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("TotalCount", deserializedObject.TotalCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("DailyLimitType", deserializedObject.DailyLimitType.ToString());
} 
else 
{
dic.Add("StartTimeMs", deserializedObject.StartTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RemainingCount", deserializedObject.RemainingCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("TotalCount", deserializedObject.TotalCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("DailyLimitType", deserializedObject.DailyLimitType.ToString());
}

return dic;
}

}

}
