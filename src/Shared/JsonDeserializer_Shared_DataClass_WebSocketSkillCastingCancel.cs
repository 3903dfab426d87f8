/*
 * Converts a WebSocketSkillCastingCancel, which holds two integers and two strings, to and from
 * MiniJSON's dictionary form and JSON text. Parsing checks that the text gives a non-empty JSON
 * object, then reads each field with BaseJsonDeserializer; encoding builds a string-keyed map that
 * EncodeJsonString serializes. Nothing is shared between calls.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;

  public static class JsonDeserializer_Shared_DataClass_WebSocketSkillCastingCancel
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Both flag values return a new empty map, since no entry is ever added.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSkillCastingCancel deserializedObject, bool isShorten = true)
    {
      // A JSON array, a bare value or unparseable text leaves the cast with null, and the next
      // line rejects it.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // Even on failure the out parameter is set to a new default instance, so callers can use it
      // without a null check; an empty "{}" also fails here.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketSkillCastingCancel(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketSkillCastingCancel.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSkillCastingCancel deserializedObject, bool isShorten = true)
    {
      // A new instance is made on each call and filled from d; the method always ends by returning
      // true.
      deserializedObject = new Shared.DataClass.WebSocketSkillCastingCancel();

      if (isShorten == true)
      {
        // This branch reads the same keys as the else branch, so isShorten does not change how
        // these fields are looked up.
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketSkillCastingCancel deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketSkillCastingCancel.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSkillCastingCancel deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null argument produces an empty map rather than throwing.
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        // SkillId and Level are always written as invariant-culture strings, so SkillId 7 appears
        // in the JSON as "7" rather than as the number 7.
        dic.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
        dic.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        // Null strings are omitted, so the resulting object has two to four keys depending on
        // which strings are set.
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
