/*
 * Converts ShopPackageData, which holds five int arrays and a Desc string, to and from MiniJSON
 * text and dictionaries. Parsing rejects text that is not a non-empty JSON object, then reads each
 * array with BaseJsonDeserializer.ParseArray. Encoding writes each array through EncodeArray, and
 * MiniJSON serializes the result. The class has no state, so its calls need no particular order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ShopPackageData
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// The dictionary is new and empty on every call, whatever the flag is.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// Text whose top level is not a JSON object, or is an empty one, returns false together with a new
/// default ShopPackageData.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShopPackageData deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.ShopPackageData();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// Each array is looked up by its own key and assigned independently, so their lengths are not
/// compared with one another. The method returns true once all six fields are set.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShopPackageData deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.ShopPackageData();

// Both branches use the same keys, so isShorten does not change which values are read.
if(isShorten)
{
deserializedObject.GoodsItemIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsItemIds");
deserializedObject.DefaultCounts = BaseJsonDeserializer.ParseArray<int>(d, "DefaultCounts");
deserializedObject.GoodsCardIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsCardIds");
deserializedObject.CardCounts = BaseJsonDeserializer.ParseArray<int>(d, "CardCounts");
deserializedObject.CardLevels = BaseJsonDeserializer.ParseArray<int>(d, "CardLevels");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
} 
else 
{
deserializedObject.GoodsItemIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsItemIds");
deserializedObject.DefaultCounts = BaseJsonDeserializer.ParseArray<int>(d, "DefaultCounts");
deserializedObject.GoodsCardIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsCardIds");
deserializedObject.CardCounts = BaseJsonDeserializer.ParseArray<int>(d, "CardCounts");
deserializedObject.CardLevels = BaseJsonDeserializer.ParseArray<int>(d, "CardLevels");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
}

return true;
}


/// <summary>
/// A null object is encoded as an empty dictionary, so the serialized text is an empty JSON object
/// rather than null.
/// </summary>
public static string EncodeJsonString(Shared.DataClass.ShopPackageData deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// The five array keys are added on every call, holding whatever EncodeArray produces for each
/// field. Desc is the only conditional key, so the dictionary has five or six entries.
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShopPackageData deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null object returns an empty dictionary, which skips the Add calls that would otherwise
// dereference it.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("GoodsItemIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsItemIds));
dic.Add("DefaultCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.DefaultCounts));
dic.Add("GoodsCardIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsCardIds));
dic.Add("CardCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardCounts));
dic.Add("CardLevels", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardLevels));
// A null Desc is omitted rather than stored as a null value.
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
} 
else 
{
dic.Add("GoodsItemIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsItemIds));
dic.Add("DefaultCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.DefaultCounts));
dic.Add("GoodsCardIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsCardIds));
dic.Add("CardCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardCounts));
dic.Add("CardLevels", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardLevels));
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
}

return dic;
}

}

}
