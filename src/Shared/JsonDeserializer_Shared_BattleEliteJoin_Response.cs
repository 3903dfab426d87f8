/*
 * Converts the BattleEliteJoin Response between JSON text, MiniJSON dictionaries and the typed
 * object, with one-letter or full keys chosen by isShorten. It carries the same base response
 * fields as the BattleEliteExit Response helper plus two nested objects, BattleDataTransfer and
 * BattleData. Each nested object is parsed and encoded by its own DataClass helper, and that
 * helper receives the same isShorten flag. ErrorCode, the three nested object keys and
 * IsUserRegistered are written in full in both modes. GetConvertDictionary only covers the ten
 * base fields.
 */
using MiniJSON;
using Shared.BattleEliteJoin;
using Shared.BaseSocketItem;
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
  public static class JsonDeserializer_Shared_BattleEliteJoin_Response
  {
    /// <summary>
    /// Returns an empty string, as the other response helper does.
    /// </summary>
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Returns full-to-short names when true and the reverse when false. Example:
    /// "UpdatedMissionInfos" maps to "M" and back. The nested object keys, ErrorCode and
    /// IsUserRegistered have no entry, because both parse branches use their full names. A caller
    /// renaming keys with this map therefore leaves them untouched.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(
      bool isPropertyToShorten = true)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      if (isPropertyToShorten)
      {
        dictionary.Add("ServicePath", "P");
        dictionary.Add("RequestLatency", "L");
        dictionary.Add("ProcessDelayMs", "D");
        dictionary.Add("ProcessTimeMs", "T");
        dictionary.Add("ResponseTimeMs", "R");
        dictionary.Add("NeedUpdateAsset", "U");
        dictionary.Add("BaseErrorCode", "B");
        dictionary.Add("MessageKey", "K");
        dictionary.Add("MessageArg", "A");
        dictionary.Add("UpdatedMissionInfos", "M");
      }
      else
      {
        dictionary.Add("P", "ServicePath");
        dictionary.Add("L", "RequestLatency");
        dictionary.Add("D", "ProcessDelayMs");
        dictionary.Add("T", "ProcessTimeMs");
        dictionary.Add("R", "ResponseTimeMs");
        dictionary.Add("U", "NeedUpdateAsset");
        dictionary.Add("B", "BaseErrorCode");
        dictionary.Add("K", "MessageKey");
        dictionary.Add("A", "MessageArg");
        dictionary.Add("M", "UpdatedMissionInfos");
      }
      return dictionary;
    }

    public static bool ParseJsonObject(
      string jsonString,
      out Response deserializedObject,
      bool isShorten = true)
    {
      // If MiniJSON does not return a dictionary, or returns an empty one, the result is false and
      // the out value is a default Response rather than null.
      IDictionary d = Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Response();
        return false;
      }
      return JsonDeserializer_Shared_BattleEliteJoin_Response.ParseJsonObject(d, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(
      IDictionary d,
      out Response deserializedObject,
      bool isShorten = true)
    {
      // A fresh Response is filled field by field. This overload returns true on every path, so
      // success says nothing about which keys were present.
      deserializedObject = new Response();
      if (isShorten)
      {
        // The enum key is never shortened, so shortened and full JSON share it.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
        // Nested objects are looked up under their full names in both branches. isShorten is
        // passed to each nested parser, so the fields inside BattleDataTransfer, BattleData and
        // BattleHostInfo are read in the same key style as this object.
        deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<BattleDataTransfer>(d, "BattleDataTransfer", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleDataTransfer>(JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject));
        deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<BattleData>(d, "BattleData", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleData>(JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject));
        deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<BattleHostInfo>(d, "BattleHostInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleHostInfo>(JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject));
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
        // Each element of the "M" array is parsed by the UserMissionInfo delegate with the same
        // key mode.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        // The full-name branch reads the same fields in the same order as the shortened branch, so
        // a new field must be added to both branches.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
        deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<BattleDataTransfer>(d, "BattleDataTransfer", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleDataTransfer>(JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject));
        deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<BattleData>(d, "BattleData", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleData>(JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject));
        deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<BattleHostInfo>(d, "BattleHostInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<BattleHostInfo>(JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject));
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "BaseErrorCode");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      return true;
    }

    /// <summary>
    /// Builds the dictionary with EncodeJsonObject and serializes it with MiniJSON. A null response
    /// therefore becomes an empty JSON object.
    /// </summary>
    public static string EncodeJsonString(
      Response deserializedObject,
      bool isShorten = true)
    {
      return Json.Serialize((object) JsonDeserializer_Shared_BattleEliteJoin_Response.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(
      Response deserializedObject,
      bool isShorten = true)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>();
      // A null response yields an empty dictionary, so callers get no exception.
      if (deserializedObject == null)
        return dictionary;
      if (isShorten)
      {
        // The enum is written as its member name through ToString.
        dictionary.Add("ErrorCode", (object) deserializedObject.ErrorCode.ToString());
        // Each nested object is added only when it is non-null, as a dictionary from its own
        // encoder using the same key mode. A missing object drops its key instead of writing JSON
        // null.
        if (deserializedObject.BattleDataTransfer != null)
          dictionary.Add("BattleDataTransfer", (object) JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
        if (deserializedObject.BattleData != null)
          dictionary.Add("BattleData", (object) JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
        if (deserializedObject.BattleHostInfo != null)
          dictionary.Add("BattleHostInfo", (object) JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
        if (deserializedObject.ServicePath != null)
          dictionary.Add("P", (object) deserializedObject.ServicePath);
        // Longs are written as invariant-culture strings. Example: ProcessDelayMs 250 becomes "D":
        // "250" in this branch and "ProcessDelayMs": "250" in the other. bool values such as
        // NeedUpdateAsset become "True" or "False".
        dictionary.Add("L", (object) deserializedObject.RequestLatency.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("D", (object) deserializedObject.ProcessDelayMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("T", (object) deserializedObject.ProcessTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("R", (object) deserializedObject.ResponseTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("U", (object) deserializedObject.NeedUpdateAsset.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("B", (object) deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null)
          dictionary.Add("K", (object) deserializedObject.MessageKey);
        if (deserializedObject.MessageArg != null)
          dictionary.Add("A", (object) deserializedObject.MessageArg);
        // "M" is added with no null check, so the key is present whatever the list holds, with
        // EncodeArray deciding what value a null list gives.
        dictionary.Add("M", (object) BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        dictionary.Add("IsUserRegistered", (object) deserializedObject.IsUserRegistered.ToString((IFormatProvider) CultureInfo.InvariantCulture));
      }
      else
      {
        // Matches the shortened branch key for key except that full names are used. The shared
        // keys here, such as ErrorCode and the nested objects, are identical in both branches.
        dictionary.Add("ErrorCode", (object) deserializedObject.ErrorCode.ToString());
        if (deserializedObject.BattleDataTransfer != null)
          dictionary.Add("BattleDataTransfer", (object) JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
        if (deserializedObject.BattleData != null)
          dictionary.Add("BattleData", (object) JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
        if (deserializedObject.BattleHostInfo != null)
          dictionary.Add("BattleHostInfo", (object) JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
        if (deserializedObject.ServicePath != null)
          dictionary.Add("ServicePath", (object) deserializedObject.ServicePath);
        dictionary.Add("RequestLatency", (object) deserializedObject.RequestLatency.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("ProcessDelayMs", (object) deserializedObject.ProcessDelayMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", (object) deserializedObject.ProcessTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("ResponseTimeMs", (object) deserializedObject.ResponseTimeMs.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("NeedUpdateAsset", (object) deserializedObject.NeedUpdateAsset.ToString((IFormatProvider) CultureInfo.InvariantCulture));
        dictionary.Add("BaseErrorCode", (object) deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null)
          dictionary.Add("MessageKey", (object) deserializedObject.MessageKey);
        if (deserializedObject.MessageArg != null)
          dictionary.Add("MessageArg", (object) deserializedObject.MessageArg);
        dictionary.Add("UpdatedMissionInfos", (object) BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        dictionary.Add("IsUserRegistered", (object) deserializedObject.IsUserRegistered.ToString((IFormatProvider) CultureInfo.InvariantCulture));
      }
      return dictionary;
    }
  }
}
