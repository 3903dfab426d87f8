/*
 * Converts the BattleEliteExit Response between JSON text, MiniJSON dictionaries and the typed
 * object, using one-letter keys or full names depending on isShorten. Scalar fields go through
 * BaseJsonDeserializer. The nested BattleHostInfo and the UpdatedMissionInfos list go through the
 * DataClass helpers, which get the same isShorten flag so nested keys follow the outer mode.
 * ErrorCode, BattleHostInfo and IsUserRegistered keep their full names in both modes. The
 * one-letter codes belong to this class only: "L" and "R" mean different fields here than in the
 * Request helper.
 */
using MiniJSON;
using Shared.BattleEliteExit;
using Shared.BaseSocketItem;
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
  public static class JsonDeserializer_Shared_BattleEliteExit_Response
  {
    /// <summary>
    /// Returns an empty string, unlike the request helper, which returns Request.ServiceName.
    /// </summary>
    public static string GetServiceName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Maps full names to letters when true and back when false. Only ten fields are listed;
    /// ErrorCode, BattleHostInfo and IsUserRegistered are absent because they are never shortened.
    /// Example: "ResponseTimeMs" maps to "R" here, whereas "R" in the request helper stands for
    /// RequestTimeMs.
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
      // Input that does not deserialize to a non-empty dictionary returns false with a default
      // Response, not null.
      IDictionary d = Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Response();
        return false;
      }
      return JsonDeserializer_Shared_BattleEliteExit_Response.ParseJsonObject(d, out deserializedObject, isShorten);
    }

    public static bool ParseJsonObject(
      IDictionary d,
      out Response deserializedObject,
      bool isShorten = true)
    {
      // Each branch ends by returning true, so failure can only come from the string overload.
      deserializedObject = new Response();
      if (isShorten)
      {
        // These two keys are the same in both branches. The isShorten flag is still passed into
        // ParseClass so that the fields inside BattleHostInfo are read using the matching key
        // style.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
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
        // Each array element is handed to the UserMissionInfo parser delegate, so element keys
        // follow the same isShorten mode as this object.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        // This key stays in full form even when every other scalar uses a letter.
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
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

    public static string EncodeJsonString(
      Response deserializedObject,
      bool isShorten = true)
    {
      return Json.Serialize((object) JsonDeserializer_Shared_BattleEliteExit_Response.EncodeJsonObject(deserializedObject, isShorten));
    }

    public static Dictionary<string, object> EncodeJsonObject(
      Response deserializedObject,
      bool isShorten = true)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>();
      // A null response encodes as an empty dictionary instead of throwing.
      if (deserializedObject == null)
        return dictionary;
      if (isShorten)
      {
        // Enums are written by name through ToString, not as numbers, so renaming an enum member
        // changes the JSON.
        dictionary.Add("ErrorCode", (object) deserializedObject.ErrorCode.ToString());
        // A null BattleHostInfo, like null strings, is left out. Otherwise it is encoded as a
        // nested dictionary with the same key mode.
        if (deserializedObject.BattleHostInfo != null)
          dictionary.Add("BattleHostInfo", (object) JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
        if (deserializedObject.ServicePath != null)
          dictionary.Add("P", (object) deserializedObject.ServicePath);
        // Numbers become invariant-culture strings. Example: RequestLatency 42 is written as "L":
        // "42" here and as "RequestLatency": "42" in the full-name branch.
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
        // Unlike the nullable fields above, "M" is added without a null check, so whatever
        // EncodeArray returns for the list is always stored under this key.
        dictionary.Add("M", (object) BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        dictionary.Add("IsUserRegistered", (object) deserializedObject.IsUserRegistered.ToString((IFormatProvider) CultureInfo.InvariantCulture));
      }
      else
      {
        // Same fields and order as the shortened branch. The only difference is that each key is
        // the full property name, so the two branches must be kept in step when a field is added.
        dictionary.Add("ErrorCode", (object) deserializedObject.ErrorCode.ToString());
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
