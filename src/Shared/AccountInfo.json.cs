/*
 * Converts Shared.DataClass.AccountInfo to and from JSON through MiniJSON. Reading goes string,
 * then MiniJSON dictionary, then the IDictionary overload of ParseJsonObject, which creates a
 * fresh AccountInfo and fills each property by its key through BaseJsonDeserializer. The Sp and Bp
 * sub-objects are handed to the TimeStatInfoWithMax converter. Writing goes the other way:
 * EncodeJsonObject builds a Dictionary<string, object> in which numbers and flags become
 * invariant-culture strings and Sp and Bp become nested dictionaries, and EncodeJsonString
 * serializes that dictionary. The methods keep no state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


namespace Shared
{
  /// <summary>
  /// Static converter for AccountInfo; it has no fields, and each method works only on its
  /// arguments.
  /// </summary>
  public static class JsonDeserializer_Shared_DataClass_AccountInfo
  {
    /// <summary>
    /// Returns a fixed literal and reads no input, so every call gives the same value.
    /// </summary>
    public static string GetServiceName()
    {
      return "";
    }

    /// <summary>
    /// Builds a new dictionary on each call, but the branch for isPropertyToShorten adds nothing,
    /// so the result is empty for both true and false.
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
    /// Entry point for raw JSON text. The out value is always a usable AccountInfo, even on
    /// failure, so callers can read it without a null check. They must still test the return value
    /// to tell real data from defaults.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AccountInfo deserializedObject, bool isShorten = true)
    {
      // The as-cast turns any non-object JSON result into null instead of throwing. For example,
      // the text "[1,2]" becomes a list, and the cast gives null.
      var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // An empty object "{}" is rejected along with null. In both cases the method returns false
      // with a default-constructed AccountInfo, so "{}" is never passed on to the field-by-field
      // parse.
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Shared.DataClass.AccountInfo();
        return false;
      }
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    /// <summary>
    /// Fills a new AccountInfo from an already decoded dictionary and always returns true. How a
    /// missing or mistyped key is handled depends on BaseJsonDeserializer.ParseValue, not on this
    /// method.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AccountInfo deserializedObject, bool isShorten = true)
    {
      deserializedObject = new Shared.DataClass.AccountInfo();
      // Both branches read the same keys in the same order. In this method, isShorten only reaches
      // the nested ParseClass calls for Sp and Bp.
      if (isShorten)
      {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
        // Time and balance values are read as Int64, while levels, counts and indices are read as
        // Int32. A change to a property's type must be matched in the type argument here and in
        // the else branch.
        deserializedObject.LastPurchaseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "LastPurchaseTimeMs");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.Exp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Exp");
        deserializedObject.Money = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Money");
        deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Cash");
        deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "FreeCash");
        // ParseClass receives the TimeStatInfoWithMax parser as a delegate, so the sub-object
        // under "Sp" is decoded by that type's own converter with the same isShorten flag. "Bp"
        // below works the same way.
        deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
        deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
        deserializedObject.MaxCost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxCost");
        deserializedObject.MaxFriendCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxFriendCount");
        deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Fp");
        deserializedObject.Vp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Vp");
        deserializedObject.AuctionVp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AuctionVp");
        deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrentDeckNo");
        deserializedObject.LeaderCardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeaderCardSlotIndex");
        deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<string>(d, "LeaderCardBitMap");
        deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
        deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarIndex");
        deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag");
        deserializedObject.AppStoreName = BaseJsonDeserializer.ParseValue<string>(d, "AppStoreName");
        deserializedObject.IsGuest = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsGuest");
        deserializedObject.ReviewRewardTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ReviewRewardTime");
        deserializedObject.Grade = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Grade");
        // The only array property; it goes through ParseArray rather than ParseValue.
        deserializedObject.AvatarSkinIndics = BaseJsonDeserializer.ParseArray<System.Int32>(d, "AvatarSkinIndics");
        deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ElitePoint");
        deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex");
        deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
        deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<System.Int32>(d, "UserCode");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      else
      {
        // Mirrors the isShorten branch line for line. A property added to one branch must also be
        // added here, or it will only be filled for one setting of the flag.
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
        deserializedObject.LastPurchaseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "LastPurchaseTimeMs");
        deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level");
        deserializedObject.Exp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Exp");
        deserializedObject.Money = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Money");
        deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Cash");
        deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "FreeCash");
        deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
        deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfoWithMax>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject);
        deserializedObject.MaxCost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxCost");
        deserializedObject.MaxFriendCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxFriendCount");
        deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Fp");
        deserializedObject.Vp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Vp");
        deserializedObject.AuctionVp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AuctionVp");
        deserializedObject.CurrentDeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrentDeckNo");
        deserializedObject.LeaderCardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeaderCardSlotIndex");
        deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<string>(d, "LeaderCardBitMap");
        deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
        deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AvatarIndex");
        deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<string>(d, "AccountFlag");
        deserializedObject.AppStoreName = BaseJsonDeserializer.ParseValue<string>(d, "AppStoreName");
        deserializedObject.IsGuest = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsGuest");
        deserializedObject.ReviewRewardTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ReviewRewardTime");
        deserializedObject.Grade = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Grade");
        deserializedObject.AvatarSkinIndics = BaseJsonDeserializer.ParseArray<System.Int32>(d, "AvatarSkinIndics");
        deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ElitePoint");
        deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex");
        deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
        deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<System.Int32>(d, "UserCode");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      // Reached on every path through this overload; only the string overload can report false.
      return true;
    }

    /// <summary>
    /// Serializes whatever EncodeJsonObject returns. A null AccountInfo yields an empty dictionary,
    /// which MiniJSON writes as "{}".
    /// </summary>
    public static string EncodeJsonString(Shared.DataClass.AccountInfo deserializedObject, bool isShorten = true)
    {
      return MiniJSON.Json.Serialize(Shared.JsonDeserializer_Shared_DataClass_AccountInfo.EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// Builds a fresh dictionary for each call. Each key is added at most once per branch, which
    /// matters because Dictionary.Add throws on a duplicate key.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AccountInfo deserializedObject, bool isShorten = true)
    {
      var d = new Dictionary<string, object>();
      // A null input returns the empty dictionary rather than throwing, so the rest of the method
      // can dereference deserializedObject freely.
      if (deserializedObject == null)
      {
        return d;
      }
      if (isShorten)
      {
        // Reference-typed properties are written only when non-null. A null LoginId therefore
        // leaves the "LoginId" key out entirely instead of writing a JSON null.
        if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
        if (deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
        // Value types are always written as text using the invariant culture, so the output does
        // not depend on the thread's culture. For example, Money 1500 becomes the string "1500",
        // not the number 1500.
        d.Add("LastPurchaseTimeMs", deserializedObject.LastPurchaseTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        d.Add("Exp", deserializedObject.Exp.ToString(CultureInfo.InvariantCulture));
        d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
        d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
        d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
        // Sp and Bp are stored as nested dictionaries, not strings, so MiniJSON writes them as
        // nested JSON objects. A null Sp or Bp leaves the key out.
        if (deserializedObject.Sp != null) d.Add("Sp", Shared.JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Sp, isShorten));
        if (deserializedObject.Bp != null) d.Add("Bp", Shared.JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Bp, isShorten));
        d.Add("MaxCost", deserializedObject.MaxCost.ToString(CultureInfo.InvariantCulture));
        d.Add("MaxFriendCount", deserializedObject.MaxFriendCount.ToString(CultureInfo.InvariantCulture));
        d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
        d.Add("Vp", deserializedObject.Vp.ToString(CultureInfo.InvariantCulture));
        d.Add("AuctionVp", deserializedObject.AuctionVp.ToString(CultureInfo.InvariantCulture));
        d.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
        d.Add("LeaderCardSlotIndex", deserializedObject.LeaderCardSlotIndex.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.LeaderCardBitMap != null) d.Add("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
        if (deserializedObject.GreetMessage != null) d.Add("GreetMessage", deserializedObject.GreetMessage);
        d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.AccountFlag != null) d.Add("AccountFlag", deserializedObject.AccountFlag);
        if (deserializedObject.AppStoreName != null) d.Add("AppStoreName", deserializedObject.AppStoreName);
        // Booleans go through the same ToString path, so a true IsGuest is written as the string
        // "True" rather than the JSON literal true.
        d.Add("IsGuest", deserializedObject.IsGuest.ToString(CultureInfo.InvariantCulture));
        d.Add("ReviewRewardTime", deserializedObject.ReviewRewardTime.ToString(CultureInfo.InvariantCulture));
        d.Add("Grade", deserializedObject.Grade.ToString(CultureInfo.InvariantCulture));
        // The array is always added, with no null check here. What it becomes for a null or empty
        // array is decided by BaseJsonDeserializer.EncodeArray.
        d.Add("AvatarSkinIndics", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.AvatarSkinIndics));
        d.Add("ElitePoint", deserializedObject.ElitePoint.ToString(CultureInfo.InvariantCulture));
        d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
        d.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
        d.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
        d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        // Same keys, order and null rules as the isShorten branch. Both branches must be kept in
        // step when fields change.
        if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
        if (deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
        d.Add("LastPurchaseTimeMs", deserializedObject.LastPurchaseTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
        d.Add("Exp", deserializedObject.Exp.ToString(CultureInfo.InvariantCulture));
        d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
        d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
        d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.Sp != null) d.Add("Sp", Shared.JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Sp, isShorten));
        if (deserializedObject.Bp != null) d.Add("Bp", Shared.JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.EncodeJsonObject(deserializedObject.Bp, isShorten));
        d.Add("MaxCost", deserializedObject.MaxCost.ToString(CultureInfo.InvariantCulture));
        d.Add("MaxFriendCount", deserializedObject.MaxFriendCount.ToString(CultureInfo.InvariantCulture));
        d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
        d.Add("Vp", deserializedObject.Vp.ToString(CultureInfo.InvariantCulture));
        d.Add("AuctionVp", deserializedObject.AuctionVp.ToString(CultureInfo.InvariantCulture));
        d.Add("CurrentDeckNo", deserializedObject.CurrentDeckNo.ToString(CultureInfo.InvariantCulture));
        d.Add("LeaderCardSlotIndex", deserializedObject.LeaderCardSlotIndex.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.LeaderCardBitMap != null) d.Add("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
        if (deserializedObject.GreetMessage != null) d.Add("GreetMessage", deserializedObject.GreetMessage);
        d.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.AccountFlag != null) d.Add("AccountFlag", deserializedObject.AccountFlag);
        if (deserializedObject.AppStoreName != null) d.Add("AppStoreName", deserializedObject.AppStoreName);
        d.Add("IsGuest", deserializedObject.IsGuest.ToString(CultureInfo.InvariantCulture));
        d.Add("ReviewRewardTime", deserializedObject.ReviewRewardTime.ToString(CultureInfo.InvariantCulture));
        d.Add("Grade", deserializedObject.Grade.ToString(CultureInfo.InvariantCulture));
        d.Add("AvatarSkinIndics", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.AvatarSkinIndics));
        d.Add("ElitePoint", deserializedObject.ElitePoint.ToString(CultureInfo.InvariantCulture));
        d.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
        d.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
        d.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
        d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      // The caller receives the dictionary itself, either to serialize it or to nest it inside a
      // larger object.
      return d;
    }
  }
}
