/*
 * Converts the UpdateTime response to and from the MiniJSON dictionary form, with the same compact
 * or long key styles as the other converters. It carries ErrorCode and CurrentTimeMs plus the ten
 * shared response fields whose short keys come from GetConvertDictionary. Mission infos are nested
 * through their own converter with the same isShorten flag. Parsing a string decodes it first and
 * then fills a new object from the dictionary, while encoding builds a dictionary and serializes
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared { // Assembly-CSharp
  public static class JsonDeserializer_Shared_UpdateTime_Response {
    /// <summary>
    /// Returns an empty string, as the Update response converter does.
    /// </summary>
    public static string GetServiceName() {
      return (string.Empty);
    }
    
    /// <summary>
    /// Holds the same ten mappings as the Update response converter; ErrorCode, CurrentTimeMs and
    /// IsUserRegistered are never shortened.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      Dictionary<string, string> dic = new Dictionary<string, string>();

      if (isPropertyToShorten) {
        dic.Add("ServicePath", "P");
        dic.Add("RequestLatency", "L");
        dic.Add("ProcessDelayMs", "D");
        dic.Add("ProcessTimeMs", "T");
        dic.Add("ResponseTimeMs", "R");
        dic.Add("NeedUpdateAsset", "U");
        dic.Add("BaseErrorCode", "B");
        dic.Add("MessageKey", "K");
        dic.Add("MessageArg", "A");
        dic.Add("UpdatedMissionInfos", "M");
      }
      else {
        dic.Add("P", "ServicePath");
        dic.Add("L", "RequestLatency");
        dic.Add("D", "ProcessDelayMs");
        dic.Add("T", "ProcessTimeMs");
        dic.Add("R", "ResponseTimeMs");
        dic.Add("U", "NeedUpdateAsset");
        dic.Add("B", "BaseErrorCode");
        dic.Add("K", "MessageKey");
        dic.Add("A", "MessageArg");
        dic.Add("M", "UpdatedMissionInfos");
      }
      
      return (dic);
    }
    
    /// <summary>
    /// Decodes the text and delegates to the dictionary overload. The out value is always set, and
    /// false means the decoded value was not a non-empty JSON object.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.UpdateTime.Response deserializedObject, bool isShorten = true) {

      IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0) {
        deserializedObject = new Shared.UpdateTime.Response();
        return (false);
      }

      return (ParseJsonObject(d, out deserializedObject, isShorten));
    }
    
    /// <summary>
    /// Returns true whenever a dictionary is supplied, whatever keys it holds, so the return value
    /// does not show which fields were present.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.UpdateTime.Response deserializedObject, bool isShorten = true) {

      deserializedObject = new Shared.UpdateTime.Response();


      // In the short branch CurrentTimeMs still uses its long key while the shared fields use
      // letters; for example ResponseTimeMs is read from "R" and ProcessTimeMs from "T".
      if (isShorten) {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.UpdateTime.ErrorCode>(d, "ErrorCode");
        deserializedObject.CurrentTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "CurrentTimeMs");
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
        // Mission infos are parsed element by element by their own converter with this call's
        // isShorten value.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else {
        // Long-key branch, reading the same fields in the same order as the short branch.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.UpdateTime.ErrorCode>(d, "ErrorCode");
        deserializedObject.CurrentTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "CurrentTimeMs");
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      
      return (true);
    }

    /// <summary>
    /// Serializes the EncodeJsonObject result, so a null response becomes an empty JSON object.
    /// </summary>
    public static string EncodeJsonString(Shared.UpdateTime.Response deserializedObject, bool isShorten = true) {
      return (MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
    }

    /// <summary>
    /// Writes each key in the style picked by isShorten, so that ParseJsonObject with the same flag
    /// reads it back into the same fields.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.UpdateTime.Response deserializedObject, bool isShorten = true) {
      Dictionary<string, object> d = new Dictionary<string, object>();
      // A null response returns the empty dictionary instead of throwing.
      if (deserializedObject == null) {
        return (d);
      }
            
      if (isShorten) {
        d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        // CurrentTimeMs is written as an invariant-culture string, so 1700 becomes "1700" rather
        // than a JSON number.
        d.Add("CurrentTimeMs", deserializedObject.CurrentTimeMs.ToString(CultureInfo.InvariantCulture));
        // Null strings are omitted rather than written as null; value fields and the mission list
        // are always added.
        if (deserializedObject.ServicePath != null) {
          d.Add("P", deserializedObject.ServicePath);
        }
        d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
        d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
        d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
        // The boolean becomes the text "True" or "False".
        d.Add("U", ((bool)deserializedObject.NeedUpdateAsset).ToString(CultureInfo.InvariantCulture));
        // BaseErrorCode is written by enum name via ToString.
        d.Add("B", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null) {
          d.Add("K", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null) {
          d.Add("A", deserializedObject.MessageArg);
        }
        // The mission list goes through EncodeArray with the mission-info encoder and is added
        // even when the list itself is null, with whatever EncodeArray returns for it.
        d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        d.Add("IsUserRegistered", ((bool)deserializedObject.IsUserRegistered).ToString(CultureInfo.InvariantCulture));
      }
      else {
        d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        d.Add("CurrentTimeMs", deserializedObject.CurrentTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.ServicePath != null) {
          d.Add("ServicePath", deserializedObject.ServicePath);
        }
        d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
        d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
        d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("NeedUpdateAsset", ((bool)deserializedObject.NeedUpdateAsset).ToString(CultureInfo.InvariantCulture));
        d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null) {
          d.Add("MessageKey", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null) {
          d.Add("MessageArg", deserializedObject.MessageArg);
        }
        d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        d.Add("IsUserRegistered", ((bool)deserializedObject.IsUserRegistered).ToString(CultureInfo.InvariantCulture));
      }
      
      return (d);
    }
  }
}
