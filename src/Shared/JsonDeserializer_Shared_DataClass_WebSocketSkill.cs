/*
 * Converts a WebSocketSkill to and from MiniJSON's dictionary form and JSON text. Reading runs
 * Json.Deserialize, checks for a non-empty object, then fills each field through
 * BaseJsonDeserializer and hands CardInfo to the ShowCardInfo converter. Writing builds a
 * string-keyed map, with numbers as invariant-culture strings and null references left out, which
 * EncodeJsonString then serializes. The class holds no state, so calls need no order.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;

  public static class JsonDeserializer_Shared_DataClass_WebSocketSkill
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Gives a new, empty map for either flag value, since neither path adds an entry, so callers
    /// may change the result freely.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSkill deserializedObject, bool isShorten = true)
    {
      // The cast gives null when the top-level JSON value is not an object, such as an array or a
      // bare number, so that text is rejected below just like an empty object.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // The out parameter is a fresh instance even on the false path, so callers never receive
      // null; "{}" also lands here and returns false.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketSkill(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketSkill.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSkill deserializedObject, bool isShorten = true)
    {
      // This overload has no failure path and returns true; only the string overload reports
      // failure, and it passes in only a non-empty dictionary.
      deserializedObject = new Shared.DataClass.WebSocketSkill();

      if (isShorten == true)
      {
        // These keys match the other branch exactly; a key renamed here must also change there and
        // in EncodeJsonObject, or text written in one mode will not read back in the other.
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
        deserializedObject.GcTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GcTimeMs");
        // The ShowCardInfo parser is passed as a delegate and isShorten is forwarded, so the
        // nested object is read in the same mode as this one.
        deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
        deserializedObject.GcTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GcTimeMs");
        deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketSkill deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketSkill.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSkill deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null object yields an empty map instead of an exception; serialized, that is "{}", which
      // the string ParseJsonObject turns back into a default object and false.
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        // Numbers are stored as invariant-culture strings, so the JSON holds "SkillId":"12" rather
        // than a bare 12, and the text does not depend on the machine's culture; EndTimeMs 90000
        // becomes "90000".
        dic.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
        dic.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("GcTimeMs", deserializedObject.GcTimeMs.ToString(CultureInfo.InvariantCulture));
        // Null references are skipped, not written as JSON null, so the key is simply absent; the
        // four numeric fields are written every time.
        if (deserializedObject.CardInfo != null)
        {
          dic.Add("CardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
        }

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
        dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("GcTimeMs", deserializedObject.GcTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.CardInfo != null)
        {
          dic.Add("CardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
        }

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
