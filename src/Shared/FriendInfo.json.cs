/*
 * Converts Shared.DataClass.FriendInfo to and from JSON through MiniJSON. Parsing turns the text
 * into a dictionary, then copies each keyed value into a new FriendInfo, and passes the
 * "ShowCardInfo" sub-object to that type's own converter. Encoding reverses this: value fields
 * become invariant-culture strings, and null reference fields are left out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


namespace Shared
{
  /// <summary>
  /// Static converter for FriendInfo with no state; its methods are independent of call order.
  /// </summary>
  public static class JsonDeserializer_Shared_DataClass_FriendInfo
  {
    public static string GetServiceName()
    {
      return "";
    }

    /// <summary>
    /// Always returns an empty dictionary, because the isPropertyToShorten branch adds no entries.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      var d = new Dictionary<string, string>();
      if (isPropertyToShorten)
      {
      }
      return d;
    }

    /// <summary>
    /// Returns false when the text is not a JSON object or is an empty object such as "{}". The out
    /// value is still a new FriendInfo, so it is never null.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.FriendInfo deserializedObject, bool isShorten = true)
    {
      var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Shared.DataClass.FriendInfo();
        return false;
      }
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Always returns true and always assigns a fresh FriendInfo. Each property is set from its key
    /// by BaseJsonDeserializer.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.FriendInfo deserializedObject, bool isShorten = true)
    {
      deserializedObject = new Shared.DataClass.FriendInfo();
      // The two branches are identical. Within this method, isShorten only changes what the
      // ShowCardInfo parser receives.
      if (isShorten)
      {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.FriendCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "FriendCount");
        deserializedObject.FriendMaxCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "FriendMaxCount");
        deserializedObject.LastPlayedTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "LastPlayedTime");
        deserializedObject.IsHatchingEgg = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsHatchingEgg");
        deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsSupportable");
        // The nested object is decoded by
        // JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject, which is passed to
        // ParseClass as a delegate along with isShorten.
        deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
        deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
        deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex");
        deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<System.Int32>(d, "UserCode");
      }
      else
      {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.FriendCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "FriendCount");
        deserializedObject.FriendMaxCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "FriendMaxCount");
        deserializedObject.LastPlayedTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "LastPlayedTime");
        deserializedObject.IsHatchingEgg = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsHatchingEgg");
        deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsSupportable");
        deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
        deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
        deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex");
        deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<System.Int32>(d, "UserCode");
      }
      return true;
    }

    /// <summary>
    /// For a null FriendInfo, this serializes an empty dictionary and gives "{}".
    /// </summary>
    public static string EncodeJsonString(Shared.DataClass.FriendInfo deserializedObject, bool isShorten = true)
    {
      return MiniJSON.Json.Serialize(Shared.JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// Builds a new dictionary for each call, adding each key at most once so that Dictionary.Add
    /// never hits a duplicate.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.FriendInfo deserializedObject, bool isShorten = true)
    {
      var d = new Dictionary<string, object>();
      if (deserializedObject == null)
      {
        return d;
      }
      if (isShorten)
      {
        // String fields are written only when non-null, so a missing NickName leaves out the key
        // rather than writing null.
        if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
        if (deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        d.Add("FriendCount", deserializedObject.FriendCount.ToString(CultureInfo.InvariantCulture));
        d.Add("FriendMaxCount", deserializedObject.FriendMaxCount.ToString(CultureInfo.InvariantCulture));
        d.Add("LastPlayedTime", deserializedObject.LastPlayedTime.ToString(CultureInfo.InvariantCulture));
        // Booleans become the text "True" or "False", and LastPlayedTime becomes its digits as
        // text, for example 42 becomes "42".
        d.Add("IsHatchingEgg", deserializedObject.IsHatchingEgg.ToString(CultureInfo.InvariantCulture));
        d.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
        // ShowCardInfo is nested as a dictionary from its own encoder, so it is written as a JSON
        // object, not a string.
        if (deserializedObject.ShowCardInfo != null) d.Add("ShowCardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten));
        if (deserializedObject.GreetMessage != null) d.Add("GreetMessage", deserializedObject.GreetMessage);
        d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
        d.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
        if (deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        d.Add("FriendCount", deserializedObject.FriendCount.ToString(CultureInfo.InvariantCulture));
        d.Add("FriendMaxCount", deserializedObject.FriendMaxCount.ToString(CultureInfo.InvariantCulture));
        d.Add("LastPlayedTime", deserializedObject.LastPlayedTime.ToString(CultureInfo.InvariantCulture));
        d.Add("IsHatchingEgg", deserializedObject.IsHatchingEgg.ToString(CultureInfo.InvariantCulture));
        d.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.ShowCardInfo != null) d.Add("ShowCardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten));
        if (deserializedObject.GreetMessage != null) d.Add("GreetMessage", deserializedObject.GreetMessage);
        d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
        d.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
      }
      return d;
    }
  }
}
