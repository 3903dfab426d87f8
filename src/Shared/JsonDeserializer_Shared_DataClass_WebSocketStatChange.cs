/*
 * Converts a WebSocketStatChange, made of stat values, rates and two login strings, to and from
 * MiniJSON's dictionary form and JSON text. The string ParseJsonObject deserializes and checks for
 * a non-empty object, then the dictionary overload fills every field through BaseJsonDeserializer.
 * EncodeJsonObject builds a string-keyed map, writing numbers as invariant-culture strings and
 * leaving out null strings, and EncodeJsonString serializes the map. Calls share no state.
 */
namespace Shared
{
  using MiniJSON;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;

  public static class JsonDeserializer_Shared_DataClass_WebSocketStatChange
  {
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Neither path adds an entry, so the result is a new empty map whatever the flag.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();

      if (isPropertyToShorten == true)
      {
      }

      return dictionary;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketStatChange deserializedObject, bool isShorten = true)
    {
      // The cast yields null unless the top-level JSON value is an object, for instance when the
      // text holds an array.
      IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
      // The out parameter is still set to a new default instance when false is returned, and an
      // empty "{}" fails here too.
      if (dic == null || dic.Count == 0) { deserializedObject = new Shared.DataClass.WebSocketStatChange(); return false; }

      return JsonDeserializer_Shared_DataClass_WebSocketStatChange.ParseJsonObject(dic, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketStatChange deserializedObject, bool isShorten = true)
    {
      // Fills a new instance from d and always returns true; failure is reported only by the
      // string overload.
      deserializedObject = new Shared.DataClass.WebSocketStatChange();

      if (isShorten == true)
      {
        // Hp, MaxHp, ShieldHp and Atk are read as Int64, while the four rates that follow are
        // Int32, so values past 2147483647 fit only in the first group.
        deserializedObject.Hp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Hp");
        deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MaxHp");
        deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ShieldHp");
        deserializedObject.Atk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Atk");
        deserializedObject.AtkRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AtkRate");
        deserializedObject.HpRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "HpRate");
        deserializedObject.HealRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "HealRate");
        deserializedObject.DamageRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DamageRate");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }
      else
      {
        // These keys are the same as in the shortened branch; a renamed or added stat must change
        // in both branches and in EncodeJsonObject to keep round trips working.
        deserializedObject.Hp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Hp");
        deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "MaxHp");
        deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ShieldHp");
        deserializedObject.Atk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Atk");
        deserializedObject.AtkRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AtkRate");
        deserializedObject.HpRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "HpRate");
        deserializedObject.HealRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "HealRate");
        deserializedObject.DamageRate = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DamageRate");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
      }

      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.WebSocketStatChange deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketStatChange.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketStatChange deserializedObject, bool isShorten = true)
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      // A null object gives an empty map, which serializes to "{}".
      if (deserializedObject == null) { return dic; }

      if (isShorten == true)
      {
        // Every stat is written as an invariant-culture string, so an Hp of -5 is stored as "-5"
        // and a MaxHp of 1200 as "1200", with no group separators and no culture-specific minus
        // sign.
        dic.Add("Hp", deserializedObject.Hp.ToString(CultureInfo.InvariantCulture));
        dic.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
        dic.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));
        dic.Add("Atk", deserializedObject.Atk.ToString(CultureInfo.InvariantCulture));
        // The rate fields are written in the same string form as the stats, even though they are
        // read back as Int32.
        dic.Add("AtkRate", deserializedObject.AtkRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("HpRate", deserializedObject.HpRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("HealRate", deserializedObject.HealRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("DamageRate", deserializedObject.DamageRate.ToString(CultureInfo.InvariantCulture));
        // Null strings are skipped, so their keys are absent from the map, while all eight numeric
        // keys are always present.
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
        dic.Add("Hp", deserializedObject.Hp.ToString(CultureInfo.InvariantCulture));
        dic.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));
        dic.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));
        dic.Add("Atk", deserializedObject.Atk.ToString(CultureInfo.InvariantCulture));
        dic.Add("AtkRate", deserializedObject.AtkRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("HpRate", deserializedObject.HpRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("HealRate", deserializedObject.HealRate.ToString(CultureInfo.InvariantCulture));
        dic.Add("DamageRate", deserializedObject.DamageRate.ToString(CultureInfo.InvariantCulture));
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
