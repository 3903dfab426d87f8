/*
 * Converts CardExpData, a level plus four 64-bit experience counters, between MiniJSON text,
 * dictionaries and objects. Parsing deserializes the text into an IDictionary and reads each field
 * by key with ParseValue. Encoding builds a dictionary of invariant-culture strings and passes it
 * to MiniJSON.Serialize. The keys match the property names in both isShorten branches, so the flag
 * does not alter the data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_CardExpData {
    public static string GetServiceName() { return string.Empty; }

    /// <summary>
    /// Returns a new, empty dictionary on each call regardless of the flag, so no key mapping
    /// exists for this type.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CardExpData deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Text that is not a JSON object, or an object with no keys, produces false and a default
      // instance.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.CardExpData();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CardExpData deserializedObject, bool isShorten = true) {
      // Level is parsed as Int32 and the four experience fields as Int64. Reaching the end always
      // returns true.
      deserializedObject = new Shared.DataClass.CardExpData();

      if(isShorten) {
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.NextLevelExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "NextLevelExp");
        deserializedObject.StackedExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StackedExp");
        deserializedObject.NextEmpowerExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "NextEmpowerExp");
        deserializedObject.StackedEmpowerExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StackedEmpowerExp");
      }
      else {
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.NextLevelExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "NextLevelExp");
        deserializedObject.StackedExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StackedExp");
        deserializedObject.NextEmpowerExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "NextEmpowerExp");
        deserializedObject.StackedEmpowerExp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StackedEmpowerExp");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.CardExpData deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CardExpData deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null object is encoded as an empty dictionary rather than throwing.
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // Each number becomes a string with invariant culture. A value such as 3000000000 is
        // written as "3000000000", with no group separators or culture-specific signs, and the
        // Int64 fields keep their full range in the text.
        ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextLevelExp", deserializedObject.NextLevelExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedExp", deserializedObject.StackedExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextEmpowerExp", deserializedObject.NextEmpowerExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedEmpowerExp", deserializedObject.StackedEmpowerExp.ToString(CultureInfo.InvariantCulture));
      }
      else {
        ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextLevelExp", deserializedObject.NextLevelExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedExp", deserializedObject.StackedExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("NextEmpowerExp", deserializedObject.NextEmpowerExp.ToString(CultureInfo.InvariantCulture));
        ret.Add("StackedEmpowerExp", deserializedObject.StackedEmpowerExp.ToString(CultureInfo.InvariantCulture));
      }

      return ret;
    }
  }
}
