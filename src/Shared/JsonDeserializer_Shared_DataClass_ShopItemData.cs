/*
 * Converts ShopItemData to and from MiniJSON text and dictionaries. A string is first deserialized
 * and checked to be a non-empty JSON object, then handed to the IDictionary overload, which reads
 * the scalars with ParseValue, the two enums with ParseEnum and the five int arrays with
 * ParseArray. Encoding mirrors this: each field is written under its own name, arrays go through
 * BaseJsonDeserializer.EncodeArray, and MiniJSON serializes the result. Nothing is cached between
 * calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ShopItemData
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// The returned dictionary is new and empty on every call, for either flag value.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// Returns false, with a new default ShopItemData, when the text does not deserialize to a
/// dictionary or the dictionary has no entries. For example, a top-level array fails the cast and
/// ends up on this path.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShopItemData deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.ShopItemData();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// Each array field is read from its own key, independently of the others, so the lengths of
/// GoodsItemIds, DefaultCounts, GoodsCardIds, CardCounts and CardLevels are not compared here. The
/// method always returns true once the assignments finish.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShopItemData deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.ShopItemData();

// Both branches read the same keys, so isShorten does not change the parsed result.
if(isShorten)
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
// Category and PaymentType are parsed as enums, so these keys are looked up as enum values rather
// than as plain numbers.
deserializedObject.Category = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopCategory>(d, "Category");
deserializedObject.GoodsItemIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsItemIds");
deserializedObject.DefaultCounts = BaseJsonDeserializer.ParseArray<int>(d, "DefaultCounts");
deserializedObject.GoodsCardIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsCardIds");
deserializedObject.CardCounts = BaseJsonDeserializer.ParseArray<int>(d, "CardCounts");
deserializedObject.CardLevels = BaseJsonDeserializer.ParseArray<int>(d, "CardLevels");
deserializedObject.PaymentType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopPaymentType>(d, "PaymentType");
deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>(d, "Order");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
} 
else 
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
deserializedObject.Category = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopCategory>(d, "Category");
deserializedObject.GoodsItemIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsItemIds");
deserializedObject.DefaultCounts = BaseJsonDeserializer.ParseArray<int>(d, "DefaultCounts");
deserializedObject.GoodsCardIds = BaseJsonDeserializer.ParseArray<int>(d, "GoodsCardIds");
deserializedObject.CardCounts = BaseJsonDeserializer.ParseArray<int>(d, "CardCounts");
deserializedObject.CardLevels = BaseJsonDeserializer.ParseArray<int>(d, "CardLevels");
deserializedObject.PaymentType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopPaymentType>(d, "PaymentType");
deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>(d, "Order");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
}

return true;
}


public static string EncodeJsonString(Shared.DataClass.ShopItemData deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// Builds the dictionary that EncodeJsonString serializes. Index and Order become invariant-culture
/// strings, and the enums become their ToString names. Name and Desc are added only when they are
/// not null. The five array keys are added on every call, holding whatever EncodeArray returns for
/// each array.
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShopItemData deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null input returns an empty dictionary, which serializes as an empty JSON object.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.Name != null)
{
dic.Add("Name", deserializedObject.Name);
}
dic.Add("Category", deserializedObject.Category.ToString());
// Each Add uses a distinct key, so the dictionary never sees a duplicate key and Add does not
// throw here.
dic.Add("GoodsItemIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsItemIds));
dic.Add("DefaultCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.DefaultCounts));
dic.Add("GoodsCardIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsCardIds));
dic.Add("CardCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardCounts));
dic.Add("CardLevels", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardLevels));
// Written as the enum member name. A value outside the named members would be written as its
// number instead.
dic.Add("PaymentType", deserializedObject.PaymentType.ToString());
dic.Add("Order", deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
} 
else 
{
dic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.Name != null)
{
dic.Add("Name", deserializedObject.Name);
}
dic.Add("Category", deserializedObject.Category.ToString());
dic.Add("GoodsItemIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsItemIds));
dic.Add("DefaultCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.DefaultCounts));
dic.Add("GoodsCardIds", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GoodsCardIds));
dic.Add("CardCounts", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardCounts));
dic.Add("CardLevels", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.CardLevels));
dic.Add("PaymentType", deserializedObject.PaymentType.ToString());
dic.Add("Order", deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
}

return dic;
}

}

}
