/*
 * Converts AccelEggData to and from MiniJSON dictionaries and text. The string parser deserializes
 * with MiniJSON, casts the result to IDictionary and hands it to the dictionary parser, which
 * fills AccelCount through BaseJsonDeserializer. Encoding runs the other way: it builds a
 * dictionary, then serializes it. Both isShorten branches use the same key, so the flag does not
 * change the result for this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_AccelEggData {
    public static string GetServiceName() { return string.Empty; }

    /// <summary>
    /// Returns a new, empty dictionary on every call whatever isPropertyToShorten is, so no key
    /// renaming applies here.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AccelEggData deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Two cases end here with a default AccelEggData and false: the text is not a JSON object,
      // so the cast yields null, or it is an empty object such as "{}". Callers must check the
      // return value.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.AccelEggData();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AccelEggData deserializedObject, bool isShorten = true) {
      deserializedObject = new Shared.DataClass.AccelEggData();

      if(isShorten) {
        deserializedObject.AccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AccelCount");
      }
      else {
        deserializedObject.AccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AccelCount");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.AccelEggData deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AccelEggData deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // The count is written as an invariant-culture string, so 12 becomes "12" rather than a
        // JSON number.
        ret.Add("AccelCount", deserializedObject.AccelCount.ToString(CultureInfo.InvariantCulture));
      }
      else {
        ret.Add("AccelCount", deserializedObject.AccelCount.ToString(CultureInfo.InvariantCulture));
      }

      return ret;
    }
  }
}
