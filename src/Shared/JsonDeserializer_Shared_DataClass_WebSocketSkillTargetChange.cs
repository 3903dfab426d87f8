/*
 * Converts a WebSocketSkillTargetChange, which holds a TargetIds string array and two login
 * strings, to and from MiniJSON's dictionary form and JSON text. The string ParseJsonObject
 * rejects anything that is not a non-empty object before the dictionary overload reads the fields;
 * EncodeJsonObject builds the map that EncodeJsonString serializes. With no numeric fields,
 * nothing here is formatted by culture.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;

  public static class JsonDeserializer_Shared_DataClass_WebSocketSkillTargetChange
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// The map returned is new and empty for both flag values.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSkillTargetChange deserializedObject, bool isShorten = true)
    {
      // Input that is not a JSON object at the top level fails the cast and becomes null.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // Returns false with a new default instance, so the out value is never null; "{}" also takes
      // this path.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketSkillTargetChange(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketSkillTargetChange.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSkillTargetChange deserializedObject, bool isShorten = true)
    {
      // The instance is filled from d and true is returned in every case.
      deserializedObject = new Shared.DataClass.WebSocketSkillTargetChange();

      if (isShorten == true)
      {
        // TargetIds is read with ParseArray because its JSON value is a list, while the two login
        // strings are single values.
        deserializedObject.TargetIds = BaseJsonDeserializer.ParseArray<System.String>(d, "TargetIds");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        deserializedObject.TargetIds = BaseJsonDeserializer.ParseArray<System.String>(d, "TargetIds");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketSkillTargetChange deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketSkillTargetChange.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSkillTargetChange deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null argument gives an empty map instead of an exception.
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        // TargetIds is written even when the other keys are skipped, so every encoded object
        // carries it.
        dic.Add("TargetIds", BaseJsonDeserializer.EncodeArray<System.String>(deserializedObject.TargetIds));
        // Null login strings are omitted, so a reader sees them as absent keys.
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
        dic.Add("TargetIds", BaseJsonDeserializer.EncodeArray<System.String>(deserializedObject.TargetIds));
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
