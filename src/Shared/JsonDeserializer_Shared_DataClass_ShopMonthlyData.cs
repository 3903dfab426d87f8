/*
 * Translates ShopMonthlyData between MiniJSON text, the dictionary that MiniJSON produces and the
 * typed class. The string parser rejects anything that is not a non-empty JSON object and then
 * hands it to the dictionary parser. That parser fills the int fields DailyCash, Period,
 * RefillAbleDay and BaseLocalPrice, plus Index and the two strings. The encoder writes each field
 * back under its own name, and EncodeJsonString wraps the encoder with MiniJSON serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared;
using Shared.DataClass;


namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_ShopMonthlyData
{


public static string GetServiceName()
{
return string.Empty;
}

/// <summary>
/// Each call yields a separate, empty dictionary for both values of isPropertyToShorten.
/// </summary>
public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
{
var result = new Dictionary<string, string>();

return result;
}


/// <summary>
/// On the false path the out value is a new ShopMonthlyData, never null. Inputs such as "{}" and
/// "[1]" both take this path.
/// </summary>
public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShopMonthlyData deserializedObject, bool isShorten = true)
{
var j = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
if(j == null || j.Count == 0)
{
deserializedObject = new Shared.DataClass.ShopMonthlyData();
return false;
}
return ParseJsonObject(j, out deserializedObject, isShorten);
}


/// <summary>
/// Always returns true after assigning every field. It does not check whether any key was present,
/// so a dictionary with none of these keys still counts as success.
/// </summary>
public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShopMonthlyData deserializedObject, bool isShorten = true)
{
deserializedObject = new Shared.DataClass.ShopMonthlyData();

// The same keys are read in both branches, so the outcome does not depend on isShorten.
if(isShorten)
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
deserializedObject.DailyCash = BaseJsonDeserializer.ParseValue<int>(d, "DailyCash");
deserializedObject.Period = BaseJsonDeserializer.ParseValue<int>(d, "Period");
deserializedObject.RefillAbleDay = BaseJsonDeserializer.ParseValue<int>(d, "RefillAbleDay");
deserializedObject.BaseLocalPrice = BaseJsonDeserializer.ParseValue<int>(d, "BaseLocalPrice");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
} 
else 
{
deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
deserializedObject.DailyCash = BaseJsonDeserializer.ParseValue<int>(d, "DailyCash");
deserializedObject.Period = BaseJsonDeserializer.ParseValue<int>(d, "Period");
deserializedObject.RefillAbleDay = BaseJsonDeserializer.ParseValue<int>(d, "RefillAbleDay");
deserializedObject.BaseLocalPrice = BaseJsonDeserializer.ParseValue<int>(d, "BaseLocalPrice");
deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
}

return true;
}


/// <summary>
/// Encodes through EncodeJsonObject and then MiniJSON, so a null object becomes an empty JSON
/// object rather than a null string.
/// </summary>
public static string EncodeJsonString(Shared.DataClass.ShopMonthlyData deserializedObject, bool isShorten = true)
{
var dic = EncodeJsonObject(deserializedObject, isShorten);
var jsonString = MiniJSON.Json.Serialize(dic);
return jsonString;
}


/// <summary>
/// The int fields are written as invariant-culture strings; for example, a Period of 30 is stored
/// as the string "30", not as a JSON number. Name and Desc are skipped when they are null, so the
/// dictionary has five to seven keys.
/// </summary>
public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShopMonthlyData deserializedObject, bool isShorten = true)
{
var dic = new Dictionary<string, object>();

// A null object returns an empty dictionary immediately.
if(deserializedObject == null)
{
return dic;
}

if(isShorten)
{
dic.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
// A null Name is left out of the dictionary rather than written as a JSON null. An empty string is
// still written.
if(deserializedObject.Name != null)
{
dic.Add("Name", deserializedObject.Name);
}
dic.Add("DailyCash", deserializedObject.DailyCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Period", deserializedObject.Period.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RefillAbleDay", deserializedObject.RefillAbleDay.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("BaseLocalPrice", deserializedObject.BaseLocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
dic.Add("DailyCash", deserializedObject.DailyCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("Period", deserializedObject.Period.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("RefillAbleDay", deserializedObject.RefillAbleDay.ToString(System.Globalization.CultureInfo.InvariantCulture));
dic.Add("BaseLocalPrice", deserializedObject.BaseLocalPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
if(deserializedObject.Desc != null)
{
dic.Add("Desc", deserializedObject.Desc);
}
}

return dic;
}

}

}
