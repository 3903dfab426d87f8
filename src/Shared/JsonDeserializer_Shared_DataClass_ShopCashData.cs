/*
 * Converts ShopCashData in both directions between MiniJSON text, MiniJSON's IDictionary form and
 * a typed object. Parsing runs from the string overload into the IDictionary overload, which fills
 * each field through BaseJsonDeserializer. Encoding runs from EncodeJsonString into
 * EncodeJsonObject, which builds a string-keyed dictionary that MiniJSON then turns into text. The
 * class keeps no state, so its methods can be called in any order. The JSON keys are the field
 * names, and parsing and encoding use the same set of keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ShopCashData
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// Each call builds a new, empty dictionary whatever isPropertyToShorten is set to, so a caller can
/// add to it without affecting any other caller.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// The `as IDictionary` cast turns any top-level JSON value that is not an object, such as an array
/// or a number, into null. Together with the Count check, this means only a non-empty JSON object
/// reaches the field parser, so "[]" and "{}" both return false. On that path the out value is
/// still a new ShopCashData, never null, so callers can read it without a null check.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShopCashData deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.ShopCashData();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// Returns true whenever it finishes, because nothing checks that any key was present. Success
/// therefore means only that d was a dictionary. Every count is read as int, except Price, which is
/// read as float, and ShopType goes through ParseEnum.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShopCashData deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.ShopCashData();

// Both branches read the same keys in the same order, so the parsed object is the same whichever
// way isShorten is set.
if(isShorten)
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.DefaultCash = BaseJsonDeserializer.ParseValue<int>(d, "DefaultCash");
deserializedObject.BonusCash = BaseJsonDeserializer.ParseValue<int>(d, "BonusCash");
deserializedObject.Price = BaseJsonDeserializer.ParseValue<float>(d, "Price");
deserializedObject.LocalPrice = BaseJsonDeserializer.ParseValue<int>(d, "LocalPrice");
deserializedObject.NortatorCashId = BaseJsonDeserializer.ParseValue<string>(d, "NortatorCashId");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
deserializedObject.ShopType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopType>(d, "ShopType");
deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>(d, "Order");
} 
else 
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.DefaultCash = BaseJsonDeserializer.ParseValue<int>(d, "DefaultCash");
deserializedObject.BonusCash = BaseJsonDeserializer.ParseValue<int>(d, "BonusCash");
deserializedObject.Price = BaseJsonDeserializer.ParseValue<float>(d, "Price");
deserializedObject.LocalPrice = BaseJsonDeserializer.ParseValue<int>(d, "LocalPrice");
deserializedObject.NortatorCashId = BaseJsonDeserializer.ParseValue<string>(d, "NortatorCashId");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
deserializedObject.ShopType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ShopType>(d, "ShopType");
deserializedObject.Order = BaseJsonDeserializer.ParseValue<int>(d, "Order");
}

return true;
}


/// <summary>
/// Chains EncodeJsonObject and MiniJSON serialization. A null object is serialized as an empty
/// dictionary, so the result is never a null string.
/// </summary>
public static string EncodeJsonString(Shared.DataClass.ShopCashData deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// Numbers are stored as strings rather than as JSON numbers. They are formatted with the invariant
/// culture, so a Price of 4.99f becomes "4.99" even under a locale that uses a decimal comma.
/// String fields that are null are left out of the dictionary instead of being written as null.
/// Numbers and the enum are written on every call.
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShopCashData deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null object gives back an empty dictionary instead of throwing.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("DefaultCash", deserializedObject.DefaultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("BonusCash", deserializedObject.BonusCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Price", deserializedObject.Price.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("LocalPrice", deserializedObject.LocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.NortatorCashId != null)
{
dic.Add("NortatorCashId", deserializedObject.NortatorCashId);
}
if(deserializedObject.Name != null)
{
dic.Add("Name", deserializedObject.Name);
}
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
// Enum ToString writes the member name, such as the name of the ShopType value. A value that
// matches no named member is written as its number instead.
dic.Add("ShopType", deserializedObject.ShopType.ToString());
dic.Add("Order", deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture));
} 
else 
{
dic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("DefaultCash", deserializedObject.DefaultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("BonusCash", deserializedObject.BonusCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Price", deserializedObject.Price.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("LocalPrice", deserializedObject.LocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.NortatorCashId != null)
{
dic.Add("NortatorCashId", deserializedObject.NortatorCashId);
}
if(deserializedObject.Name != null)
{
dic.Add("Name", deserializedObject.Name);
}
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
dic.Add("ShopType", deserializedObject.ShopType.ToString());
dic.Add("Order", deserializedObject.Order.ToString(System.Globalization.CultureInfo.InvariantCulture));
}

return dic;
}

}

}
