/*
 * Converts LevelUpData, a level with 32-bit experience counters and popup details, between
 * MiniJSON text, dictionaries and objects. The string parser deserializes the text and delegates
 * to the dictionary parser, which fills each field by key through BaseJsonDeserializer. The
 * encoder builds a dictionary of strings, which EncodeJsonString passes to MiniJSON. Both
 * isShorten branches use the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_LevelUpData {
    public static string GetServiceName() { return string.Empty; }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.LevelUpData deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Anything other than a non-empty JSON object returns false, with a default LevelUpData in
      // the out parameter.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.LevelUpData();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.LevelUpData deserializedObject, bool isShorten = true) {
      deserializedObject = new Shared.DataClass.LevelUpData();

      if(isShorten) {
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        // The experience values here are Int32, unlike the Int64 counters of CardExpData, so
        // values above 2147483647 do not fit these fields.
        deserializedObject.NextLevelExp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "NextLevelExp");
        deserializedObject.StackedExp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "StackedExp");
        // PopupContext is the only field of reference type. The encoder leaves its key out when it
        // is null.
        deserializedObject.PopupContext = BaseJsonDeserializer.ParseValue<System.String>(d, "PopupContext");
        deserializedObject.PopupType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.LevelUpPopupType>(d, "PopupType");
      }
      else {
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.NextLevelExp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "NextLevelExp");
        deserializedObject.StackedExp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "StackedExp");
        deserializedObject.PopupContext = BaseJsonDeserializer.ParseValue<System.String>(d, "PopupContext");
        deserializedObject.PopupType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.LevelUpPopupType>(d, "PopupType");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.LevelUpData deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.LevelUpData deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null object gives an empty dictionary, serialized as "{}", which the string overload of
      // ParseJsonObject would reject with false.
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // Numbers are written as invariant-culture strings, so level 7 becomes "7".
        ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextLevelExp", deserializedObject.NextLevelExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedExp", deserializedObject.StackedExp.ToString(CultureInfo.InvariantCulture));
        // A null context is skipped instead of added, so the output then has four keys. An empty
        // string is still written.
        if(deserializedObject.PopupContext != null) {
          ret.Add("PopupContext", deserializedObject.PopupContext);
        }
        // The popup type is written as its enum name through ToString, or as digits if the value
        // is not a defined member.
        ret.Add("PopupType", deserializedObject.PopupType.ToString());
      }
      else {
        ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextLevelExp", deserializedObject.NextLevelExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedExp", deserializedObject.StackedExp.ToString(CultureInfo.InvariantCulture));
        if(deserializedObject.PopupContext != null) {
          ret.Add("PopupContext", deserializedObject.PopupContext);
        }
        ret.Add("PopupType", deserializedObject.PopupType.ToString());
      }

      return ret;
    }
  }
}
