/*
 * Converts EggData to and from MiniJSON dictionaries and text: an egg slot with begin and end
 * times, a type, flags, item and reward numbers and an optional nested UserCardInfo. Flat fields
 * are read with ParseValue or ParseEnum. The nested card goes through ParseClass, with
 * JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject as the callback, and encoding
 * likewise hands the card to that class's EncodeJsonObject. Both branches use the same top-level
 * keys, so isShorten only matters because it is passed on to the nested card in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

// auto generated.

namespace Shared {
  public static class JsonDeserializer_Shared_DataClass_EggData {
    public static string GetServiceName() { return string.Empty; }

    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      var ret = new Dictionary<string, string>();

      return ret;
    }

    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.EggData deserializedObject, bool isShorten = true) {
      var o = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // An unreadable string or an empty object gives false and a default EggData. A non-empty
      // object goes to the dictionary overload, which always returns true.
      if(o == null || o.Count == 0) {
        deserializedObject = new Shared.DataClass.EggData();
        return false;
      }

      return ParseJsonObject(o, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.EggData deserializedObject, bool isShorten = true) {
      // Each field is filled from its own key. BeginHatchTimeMs and EndHatchTimeMs are read as two
      // Int64 values, and their order is not checked here, so an end before the begin is accepted
      // as it is.
      deserializedObject = new Shared.DataClass.EggData();

      if(isShorten) {
        deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
        deserializedObject.BeginHatchTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BeginHatchTimeMs");
        deserializedObject.EndHatchTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndHatchTimeMs");
        deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EggData.EggType>(d, "Type");
        deserializedObject.Locked = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Locked");
        deserializedObject.IsHatching = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsHatching");
        deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ItemNumber");
        deserializedObject.RewardCardNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardCardNumber");
        // The nested card is parsed by handing the UserCardInfo parser and the same isShorten flag
        // to ParseClass. Changes to the card's keys belong in that converter, not here.
        deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
        deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
        deserializedObject.IsSupported = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsSupported");
      }
      else {
        deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
        deserializedObject.BeginHatchTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BeginHatchTimeMs");
        deserializedObject.EndHatchTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndHatchTimeMs");
        deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EggData.EggType>(d, "Type");
        deserializedObject.Locked = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Locked");
        deserializedObject.IsHatching = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsHatching");
        deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ItemNumber");
        deserializedObject.RewardCardNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardCardNumber");
        deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
        deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
        deserializedObject.IsSupported = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsSupported");
      }
      return true;
    }

    public static string EncodeJsonString(Shared.DataClass.EggData deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.EggData deserializedObject, bool isShorten = true) {
      var ret = new Dictionary<string, object>();
      // A null input returns an empty dictionary, which serializes to "{}" and so would parse back
      // as false.
      if(deserializedObject == null) {
        return ret;
      }

      if(isShorten) {
        ret.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
        ret.Add("BeginHatchTimeMs", deserializedObject.BeginHatchTimeMs.ToString(CultureInfo.InvariantCulture));
        ret.Add("EndHatchTimeMs", deserializedObject.EndHatchTimeMs.ToString(CultureInfo.InvariantCulture));
        // The enum goes out as its member name from ToString, so a member M becomes "M".
        ret.Add("Type", deserializedObject.Type.ToString());
        // Booleans are written with bool.ToString, which gives "True" or "False" with capital
        // letters. They are strings, not JSON true or false.
        ret.Add("Locked", deserializedObject.Locked.ToString(CultureInfo.InvariantCulture));
        ret.Add("IsHatching", deserializedObject.IsHatching.ToString(CultureInfo.InvariantCulture));
        ret.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
        ret.Add("RewardCardNumber", deserializedObject.RewardCardNumber.ToString(CultureInfo.InvariantCulture));
        // The card key is left out entirely when UserCardInfo is null, so the encoded object then
        // has ten keys instead of eleven.
        if(deserializedObject.UserCardInfo != null) {
          // The nested result is stored as a dictionary, not a string, so MiniJSON serializes it
          // as a nested JSON object. isShorten is forwarded so the card follows the same flag.
          ret.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
        }
        ret.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
        ret.Add("IsSupported", deserializedObject.IsSupported.ToString(CultureInfo.InvariantCulture));
      }
      else {
        ret.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
        ret.Add("BeginHatchTimeMs", deserializedObject.BeginHatchTimeMs.ToString(CultureInfo.InvariantCulture));
        ret.Add("EndHatchTimeMs", deserializedObject.EndHatchTimeMs.ToString(CultureInfo.InvariantCulture));
        ret.Add("Type", deserializedObject.Type.ToString());
        ret.Add("Locked", deserializedObject.Locked.ToString(CultureInfo.InvariantCulture));
        ret.Add("IsHatching", deserializedObject.IsHatching.ToString(CultureInfo.InvariantCulture));
        ret.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
        ret.Add("RewardCardNumber", deserializedObject.RewardCardNumber.ToString(CultureInfo.InvariantCulture));
        if(deserializedObject.UserCardInfo != null) {
          ret.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
        }
        ret.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
        ret.Add("IsSupported", deserializedObject.IsSupported.ToString(CultureInfo.InvariantCulture));
      }

      return ret;
    }
  }
}
