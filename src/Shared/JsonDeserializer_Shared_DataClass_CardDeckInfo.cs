/*
 * Maps CardDeckInfo to and from MiniJSON dictionaries holding two integer index lists,
 * ActiveIndices and PassiveIndices. The string overload deserializes the text and passes the
 * dictionary on. List conversion in both directions goes through BaseJsonDeserializer's ParseArray
 * and EncodeArray. The isShorten branches are identical, so either value gives the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_CardDeckInfo {
    public static string GetServiceName() { return string.Empty; }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CardDeckInfo deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Returns false with a default CardDeckInfo when the text is not a JSON object or is "{}".
      // Callers must test the result before relying on the lists.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.CardDeckInfo();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true once reached. Both list fields are assigned from ParseArray,
    /// ActiveIndices first, then PassiveIndices.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CardDeckInfo deserializedObject, bool isShorten = true) {
      deserializedObject = new Shared.DataClass.CardDeckInfo();

      if(isShorten) {
        deserializedObject.ActiveIndices = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveIndices");
        deserializedObject.PassiveIndices = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveIndices");
      }
      else {
        deserializedObject.ActiveIndices = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveIndices");
        deserializedObject.PassiveIndices = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveIndices");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.CardDeckInfo deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CardDeckInfo deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null input gives an empty dictionary instead of an exception, and that serializes to
      // "{}".
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // Unlike the numeric fields of the other types, the lists are not turned into strings
        // here. EncodeArray's result is stored as the value, and MiniJSON serializes it.
        ret.Add("ActiveIndices", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.ActiveIndices));
        ret.Add("PassiveIndices", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.PassiveIndices));
      }
      else {
        ret.Add("ActiveIndices", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.ActiveIndices));
        ret.Add("PassiveIndices", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.PassiveIndices));
      }

      return ret;
    }
  }
}
