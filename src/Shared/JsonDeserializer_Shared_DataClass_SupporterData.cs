/*
 * Converts SupporterData to and from MiniJSON dictionaries and text: two strings, a 64-bit time
 * value and an optional nested ShowCardInfo. Scalar fields are read by key with ParseValue. The
 * card is read by ParseClass, with JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject
 * as the callback, and written by that class's EncodeJsonObject. The isShorten flag is forwarded
 * to the card in both directions and otherwise changes nothing, since both branches use identical
 * keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_SupporterData {
    public static string GetServiceName() { return string.Empty; }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.SupporterData deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Returns false and a default SupporterData when the text is not a JSON object or has no
      // keys.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.SupporterData();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.SupporterData deserializedObject, bool isShorten = true) {
      deserializedObject = new Shared.DataClass.SupporterData();

      if(isShorten) {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
        deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TimeMs");
        // The nested card is handled with the same isShorten value, so its key handling lives in
        // the ShowCardInfo converter.
        deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
      }
      else {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
        deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TimeMs");
        deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.SupporterData deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.SupporterData deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null input yields an empty dictionary, and so "{}" from EncodeJsonString.
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        // Null strings are left out rather than written as JSON null, so the output holds between
        // one and four keys. Only TimeMs is always present.
        if(deserializedObject.LoginId != null) {
          ret.Add("LoginId", deserializedObject.LoginId);
        }
        if(deserializedObject.NickName != null) {
          ret.Add("NickName", deserializedObject.NickName);
        }
        // The time is stored as an invariant-culture string of the Int64 value, so 1500 becomes
        // "1500".
        ret.Add("TimeMs", deserializedObject.TimeMs.ToString(CultureInfo.InvariantCulture));
        if(deserializedObject.CardInfo != null) {
          // The card is stored as a nested dictionary, which MiniJSON writes as a nested object
          // rather than a quoted string.
          ret.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
        }
      }
      else {
        if(deserializedObject.LoginId != null) {
          ret.Add("LoginId", deserializedObject.LoginId);
        }
        if(deserializedObject.NickName != null) {
          ret.Add("NickName", deserializedObject.NickName);
        }
        ret.Add("TimeMs", deserializedObject.TimeMs.ToString(CultureInfo.InvariantCulture));
        if(deserializedObject.CardInfo != null) {
          ret.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
        }
      }

      return ret;
    }
  }
}
