/*
 * Converts a WebSocketSkillHit to and from MiniJSON's dictionary form and JSON text. The string
 * ParseJsonObject deserializes and hands a non-empty object to the dictionary overload, which
 * reads the integers, the IsAll flag and the two strings through BaseJsonDeserializer.
 * EncodeJsonObject turns the fields back into a string-keyed map, and EncodeJsonString serializes
 * it. The class keeps no state.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;

  public static class JsonDeserializer_Shared_DataClass_WebSocketSkillHit
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Returns a new empty map for either value of the flag, since neither path adds an entry.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSkillHit deserializedObject, bool isShorten = true)
    {
      // The "as" cast gives null for any top-level JSON value that is not an object, so such input
      // is handled like empty input.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // A failed parse still hands back a fresh default object through the out parameter,
      // alongside false.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketSkillHit(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketSkillHit.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSkillHit deserializedObject, bool isShorten = true)
    {
      // The dictionary overload cannot report failure: it fills the new instance from d and
      // returns true.
      deserializedObject = new Shared.DataClass.WebSocketSkillHit();

      if (isShorten == true)
      {
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        // IsAll is read as a Boolean through the same generic ParseValue used for the integers and
        // strings.
        deserializedObject.IsAll = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsAll");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        // Keys here are identical to the shortened branch; change both together, and the encoder
        // too, to keep reading and writing matched.
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.IsAll = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsAll");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketSkillHit deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketSkillHit.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSkillHit deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null object gives an empty map, which EncodeJsonString writes as "{}".
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        dic.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
        dic.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        // bool.ToString gives "True" or "False" with a capital letter, so IsAll is stored as that
        // string and not as JSON true or false.
        dic.Add("IsAll", deserializedObject.IsAll.ToString(CultureInfo.InvariantCulture));
        // Null strings are left out of the map rather than written as JSON null.
        if (deserializedObject.LoginId != null)
        {
          dic.Add("LoginId", deserializedObject.LoginId);
        }

        if (deserializedObject.TargetLoginId != null)
        {
          dic.Add("TargetLoginId", deserializedObject.TargetLoginId);
        }
      }
      else
      {
        dic.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
        dic.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        dic.Add("IsAll", deserializedObject.IsAll.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null)
        {
          dic.Add("LoginId", deserializedObject.LoginId);
        }

        if (deserializedObject.TargetLoginId != null)
        {
          dic.Add("TargetLoginId", deserializedObject.TargetLoginId);
        }
      }

      return dic;
    }
  }
}
