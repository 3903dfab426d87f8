/*
 * Converts a WebSocketSkillCasting to and from MiniJSON's dictionary form and JSON text. The
 * string ParseJsonObject deserializes and rejects anything that is not a non-empty object, then
 * the dictionary overload reads each field through BaseJsonDeserializer, with TargetIds taken as a
 * string array. EncodeJsonObject reverses this into a string-keyed map, and EncodeJsonString
 * serializes that map. No state is shared between calls.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;

  public static class JsonDeserializer_Shared_DataClass_WebSocketSkillCasting
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// The returned map is new and empty for both flag values, because neither path adds a key
    /// pair.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSkillCasting deserializedObject, bool isShorten = true)
    {
      // Text whose top level is not a JSON object fails the cast and gives null, which is treated
      // below the same as an empty object.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // Callers still get a new default instance through the out parameter when false is returned,
      // so the result is never null.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketSkillCasting(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketSkillCasting.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSkillCasting deserializedObject, bool isShorten = true)
    {
      // Every field is assigned from the dictionary and the method then returns true; the string
      // overload's checks are the only source of false.
      deserializedObject = new Shared.DataClass.WebSocketSkillCasting();

      if (isShorten == true)
      {
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        // CastTimeMs is read as Int32 while EndTimeMs and GcTimeMs are Int64, so the three time
        // fields do not share a range; a CastTimeMs above 2147483647 cannot be held.
        deserializedObject.CastTimeMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CastTimeMs");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
        deserializedObject.GcTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GcTimeMs");
        deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
        // TargetIds goes through ParseArray rather than ParseValue because the JSON value is a
        // list of strings, not a single scalar.
        deserializedObject.TargetIds = BaseJsonDeserializer.ParseArray<System.String>(d, "TargetIds");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        // The keys match the shortened branch one for one; keep both branches and the encoder in
        // step when adding or renaming a field.
        deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillId");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.CastTimeMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CastTimeMs");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
        deserializedObject.GcTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "GcTimeMs");
        deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number");
        deserializedObject.TargetIds = BaseJsonDeserializer.ParseArray<System.String>(d, "TargetIds");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketSkillCasting deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketSkillCasting.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSkillCasting deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null object gives back an empty map, which serializes to "{}".
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        // Each number is written as an invariant-culture string, so Number 3 is stored as "3" and
        // a negative Level -1 as "-1", whatever the current culture.
        dic.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
        dic.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        dic.Add("CastTimeMs", deserializedObject.CastTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("GcTimeMs", deserializedObject.GcTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
        // TargetIds is added unconditionally, unlike the two strings below, so the key is present
        // in every encoded object whether or not the array is null.
        dic.Add("TargetIds", BaseJsonDeserializer.EncodeArray<System.String>(deserializedObject.TargetIds));
        // A null LoginId leaves its key out of the map, so a reader sees the key as missing rather
        // than as JSON null.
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
        dic.Add("CastTimeMs", deserializedObject.CastTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("GcTimeMs", deserializedObject.GcTimeMs.ToString(CultureInfo.InvariantCulture));
        dic.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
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
