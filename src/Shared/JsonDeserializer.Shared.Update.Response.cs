/*
 * Converts the update response type to and from the MiniJSON dictionary form. It supports two key
 * styles: a compact style where ten common response fields use one-letter keys, and a long style
 * where every key is the property name. GetConvertDictionary gives the mapping between the two
 * styles, ParseJsonObject reads a JSON string or an already-decoded dictionary into a new response
 * object, and EncodeJsonString builds the dictionary with EncodeJsonObject and serializes it. The
 * isShorten flag must match on both ends, and it is passed down to the nested comic and mission
 * converters so that nested objects use the same key style.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared { // Assembly-CSharp
  public static class JsonDeserializer_Shared_Update_Response {
    /// <summary>
    /// Returns an empty string rather than a service name; the UpdateTime request converter below
    /// returns its type's ServiceName instead.
    /// </summary>
    public static string GetServiceName() {
      return (string.Empty);
    }
    
    /// <summary>
    /// Builds a fresh dictionary on each call, mapping long property names to one-letter keys when
    /// isPropertyToShorten is true or the reverse when false. Only the ten shared response fields
    /// appear; keys such as ErrorCode, ServerVersion or IsUserRegistered stay unchanged in both
    /// styles, which matches the literal keys used in ParseJsonObject and EncodeJsonObject.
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
    /// Decodes the text with MiniJSON and then hands the resulting dictionary to the overload
    /// below. The out parameter is always assigned, so callers get a new empty response even on
    /// failure.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.Update.Response deserializedObject, bool isShorten = true) {

      IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Returns false when the decoded value is not a JSON object, such as a top-level array or a
      // plain number for which the as-cast gives null, or when it is an object with no keys such
      // as "{}".
      if (d == null || d.Count == 0) {
        deserializedObject = new Shared.Update.Response();
        return (false);
      }

      return (ParseJsonObject(d, out deserializedObject, isShorten));
    }
    
    /// <summary>
    /// Fills a new response from an already-decoded dictionary and returns true in every case; this
    /// overload has no emptiness check of its own, so an empty dictionary still yields true with
    /// whatever the BaseJsonDeserializer helpers give for absent keys.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.Update.Response deserializedObject, bool isShorten = true) {

      deserializedObject = new Shared.Update.Response();


      // Both branches read the same fields in the same order and differ only in the ten keys
      // listed in GetConvertDictionary; for example RequestLatency comes from "L" here and from
      // "RequestLatency" in the else branch. A field added to one branch must also go into the
      // other, into EncodeJsonObject and, if it gets a short key, into GetConvertDictionary.
      if (isShorten) {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Update.ErrorCode>(d, "ErrorCode");
        deserializedObject.CommonTableData = BaseJsonDeserializer.ParseArray<string>(d, "CommonTableData");
        deserializedObject.ServerVersion = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersion");
        deserializedObject.ServerVersionNow = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersionNow");
        deserializedObject.ServerStatus = BaseJsonDeserializer.ParseValue<string>(d, "ServerStatus");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
        deserializedObject.JsonSerializerString = BaseJsonDeserializer.ParseValue<string>(d, "JsonSerializerString");
        deserializedObject.ServerDefineString = BaseJsonDeserializer.ParseValue<string>(d, "ServerDefineString");
        deserializedObject.BaseUrl = BaseJsonDeserializer.ParseValue<string>(d, "BaseUrl");
        // The nested comic data is parsed by its own converter with the same isShorten flag, so
        // its keys must be in the same style as the outer object.
        deserializedObject.ComicData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ComicGroupRefineData>(d, "ComicData", isShorten, JsonDeserializer_Shared_DataClass_ComicGroupRefineData.ParseJsonObject);
        deserializedObject.ClientVersion = BaseJsonDeserializer.ParseValue<string>(d, "ClientVersion");
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
        // Each element of the "M" array is handed to the mission-info converter, again with the
        // caller's isShorten value.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Update.ErrorCode>(d, "ErrorCode");
        deserializedObject.CommonTableData = BaseJsonDeserializer.ParseArray<string>(d, "CommonTableData");
        deserializedObject.ServerVersion = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersion");
        deserializedObject.ServerVersionNow = BaseJsonDeserializer.ParseValue<string>(d, "ServerVersionNow");
        deserializedObject.ServerStatus = BaseJsonDeserializer.ParseValue<string>(d, "ServerStatus");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
        deserializedObject.JsonSerializerString = BaseJsonDeserializer.ParseValue<string>(d, "JsonSerializerString");
        deserializedObject.ServerDefineString = BaseJsonDeserializer.ParseValue<string>(d, "ServerDefineString");
        deserializedObject.BaseUrl = BaseJsonDeserializer.ParseValue<string>(d, "BaseUrl");
        deserializedObject.ComicData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ComicGroupRefineData>(d, "ComicData", isShorten, JsonDeserializer_Shared_DataClass_ComicGroupRefineData.ParseJsonObject);
        deserializedObject.ClientVersion = BaseJsonDeserializer.ParseValue<string>(d, "ClientVersion");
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
    /// Serializes the dictionary from EncodeJsonObject, so a null response becomes an empty JSON
    /// object "{}".
    /// </summary>
    public static string EncodeJsonString(Shared.Update.Response deserializedObject, bool isShorten = true) {
      return (MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
    }

    /// <summary>
    /// Builds the dictionary that MiniJSON serializes, using the same key rules as ParseJsonObject
    /// so that output read back with the same isShorten value lands in the same fields.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.Update.Response deserializedObject, bool isShorten = true) {
      Dictionary<string, object> d = new Dictionary<string, object>();
      // A null response yields an empty dictionary rather than an exception.
      if (deserializedObject == null) {
        return (d);
      }
            
      if (isShorten) {
        // Enums are written by name through ToString, not as their numeric value.
        d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        d.Add("CommonTableData", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.CommonTableData));
        // Null reference fields are left out entirely instead of being written as JSON null.
        // ErrorCode, CommonTableData, the numeric fields, NeedUpdateAsset, BaseErrorCode,
        // UpdatedMissionInfos and IsUserRegistered are always added.
        if (deserializedObject.ServerVersion != null) {
          d.Add("ServerVersion", deserializedObject.ServerVersion);
        }
        if (deserializedObject.ServerVersionNow != null) {
          d.Add("ServerVersionNow", deserializedObject.ServerVersionNow);
        }
        if (deserializedObject.ServerStatus != null) {
          d.Add("ServerStatus", deserializedObject.ServerStatus);
        }
        // Numbers are written as invariant-culture strings, not JSON numbers; a VersionTimeMs of
        // 1500 becomes the string "1500" whatever the device's locale.
        d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.JsonSerializerString != null) {
          d.Add("JsonSerializerString", deserializedObject.JsonSerializerString);
        }
        if (deserializedObject.ServerDefineString != null) {
          d.Add("ServerDefineString", deserializedObject.ServerDefineString);
        }
        if (deserializedObject.BaseUrl != null) {
          d.Add("BaseUrl", deserializedObject.BaseUrl);
        }
        // ComicData is added only when present, while UpdatedMissionInfos below is added
        // unconditionally with whatever EncodeArray returns.
        if (deserializedObject.ComicData != null) {
          d.Add("ComicData", JsonDeserializer_Shared_DataClass_ComicGroupRefineData.EncodeJsonObject(deserializedObject.ComicData, isShorten));
        }
        if (deserializedObject.ClientVersion != null) {
          d.Add("ClientVersion", deserializedObject.ClientVersion);
        }
        if (deserializedObject.ServicePath != null) {
          d.Add("P", deserializedObject.ServicePath);
        }
        d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
        d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
        d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
        // Booleans are also written as strings, so true becomes "True" with a capital T.
        d.Add("U", ((bool)deserializedObject.NeedUpdateAsset).ToString(CultureInfo.InvariantCulture));
        d.Add("B", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null) {
          d.Add("K", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null) {
          d.Add("A", deserializedObject.MessageArg);
        }
        d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        d.Add("IsUserRegistered", ((bool)deserializedObject.IsUserRegistered).ToString(CultureInfo.InvariantCulture));
      }
      else {
        d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        d.Add("CommonTableData", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.CommonTableData));
        if (deserializedObject.ServerVersion != null) {
          d.Add("ServerVersion", deserializedObject.ServerVersion);
        }
        if (deserializedObject.ServerVersionNow != null) {
          d.Add("ServerVersionNow", deserializedObject.ServerVersionNow);
        }
        if (deserializedObject.ServerStatus != null) {
          d.Add("ServerStatus", deserializedObject.ServerStatus);
        }
        d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.JsonSerializerString != null) {
          d.Add("JsonSerializerString", deserializedObject.JsonSerializerString);
        }
        if (deserializedObject.ServerDefineString != null) {
          d.Add("ServerDefineString", deserializedObject.ServerDefineString);
        }
        if (deserializedObject.BaseUrl != null) {
          d.Add("BaseUrl", deserializedObject.BaseUrl);
        }
        if (deserializedObject.ComicData != null) {
          d.Add("ComicData", JsonDeserializer_Shared_DataClass_ComicGroupRefineData.EncodeJsonObject(deserializedObject.ComicData, isShorten));
        }
        if (deserializedObject.ClientVersion != null) {
          d.Add("ClientVersion", deserializedObject.ClientVersion);
        }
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
