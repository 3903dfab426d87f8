/*
 * Reads and writes BoosterInfo as MiniJSON objects with the keys BoosterType, Value and EndTimeMs.
 * The string parser deserializes with MiniJSON and delegates to the dictionary parser.
 * EncodeJsonString serializes whatever EncodeJsonObject builds. Both isShorten branches use
 * identical keys, so the flag has no effect on this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_BoosterInfo {
    public static string GetServiceName() { return string.Empty; }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.BoosterInfo deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Fails on anything that is not a non-empty JSON object. The out value is still a fresh
      // default instance, so it is never left null.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.BoosterInfo();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Returns true whenever it is reached. A new instance is created first so no earlier object is
    /// reused, and each field is read separately by its key.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.BoosterInfo deserializedObject, bool isShorten = true) {
      deserializedObject = new Shared.DataClass.BoosterInfo();

      if(isShorten) {
        deserializedObject.BoosterType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BoosterType>(d, "BoosterType");
        deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Value");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
      }
      else {
        deserializedObject.BoosterType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BoosterType>(d, "BoosterType");
        deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Value");
        deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.BoosterInfo deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.BoosterInfo deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null input yields an empty dictionary, which serializes to "{}". Parsing that string
      // back returns false rather than a default object with true.
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // The enum is written by name through ToString, so a member M becomes "M". A value that is
        // not a defined member is written as its digits.
        ret.Add("BoosterType", deserializedObject.BoosterType.ToString());
        // Value is an Int32 and EndTimeMs an Int64. Both are written as invariant-culture strings,
        // not as JSON numbers.
        ret.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
        ret.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
      }
      else {
        ret.Add("BoosterType", deserializedObject.BoosterType.ToString());
        ret.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
        ret.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
      }

      return ret;
    }
  }
}
