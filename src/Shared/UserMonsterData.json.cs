/*
 * Converts Shared.DataClass.UserMonsterData, which holds two Int32 fields, Number and Level, to
 * and from JSON through MiniJSON. It follows the same parse path (text to dictionary to a new
 * object) and encode path (object to a string-valued dictionary to text) as the larger converters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


namespace Shared
{
  public static class JsonDeserializer_Shared_DataClass_UserMonsterData
  {
    public static string GetServiceName()
    {
      return "";
    }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      var d = new Dictionary<string, string>();
      if (isPropertyToShorten)
      {
      }
      return d;
    }

    /// <summary>
    /// Returns false and a default object for non-object JSON or "{}". Otherwise it hands the
    /// dictionary to the overload below.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserMonsterData deserializedObject, bool isShorten = true)
    {
      var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Shared.DataClass.UserMonsterData();
        return false;
      }
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserMonsterData deserializedObject, bool isShorten = true)
    {
      deserializedObject = new Shared.DataClass.UserMonsterData();
      // Both branches read the same two keys, so isShorten has no effect here.
      if (isShorten)
      {
        deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
      }
      else
      {
        deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.UserMonsterData deserializedObject, bool isShorten = true)
    {
      return MiniJSON.Json.Serialize(Shared.JsonDeserializer_Shared_DataClass_UserMonsterData.EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// A null input gives an empty dictionary. Otherwise both fields are always present.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserMonsterData deserializedObject, bool isShorten = true)
    {
      var d = new Dictionary<string, object>();
      if (deserializedObject == null)
      {
        return d;
      }
      if (isShorten)
      {
        // Numbers are written as invariant-culture text; for example, Level 7 becomes "7".
        d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
      }
      return d;
    }
  }
}
