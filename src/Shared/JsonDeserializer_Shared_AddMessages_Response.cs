/*
 * Converts AddMessages.Response objects to and from MiniJSON dictionaries and text. A short layout
 * renames ten properties to one-letter keys, and a long layout uses the full names. Parsing a
 * string goes through MiniJSON.Json.Deserialize and then the dictionary overload; encoding builds
 * a dictionary with EncodeJsonObject and serializes it. UpdatedMissionInfos is handed to
 * BaseJsonDeserializer.ParseArray and EncodeArray together with the ParseJsonObject and
 * EncodeJsonObject of JsonDeserializer_Shared_DataClass_UserMissionInfo. The same isShorten flag
 * is passed along, so nested items use the same layout as the outer object. IsUserRegistered keeps
 * its full name in both layouts.
 */
namespace Shared {
  public static class JsonDeserializer_Shared_AddMessages_Response {
    /// <summary>
    /// Returns an empty string, whereas the request converters return their request type's
    /// ServiceName.
    /// </summary>
    public static string GetServiceName() {
      return string.Empty;
    }

    /// <summary>
    /// The letters are specific to this class. Here "R" stands for ResponseTimeMs, while the
    /// request converters use "R" for RequestTimeMs, so a map from one class cannot be applied to
    /// the other's JSON. With false the map runs from letter back to full name, for example "B" to
    /// "BaseErrorCode".
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();

      if (isPropertyToShorten) {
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
      } else {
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

    /// <summary>
    /// A JSON text that is not an object leaves d null; that and an empty object return false
    /// with a default Response.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out AddMessages.Response deserializedObject, bool isShorten = true) {
      System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
      
      if (d == null || d.Count == 0) {
        deserializedObject = new AddMessages.Response();
        return false;
      }
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Starts from a new Response, so no earlier values survive, and returns true whenever it
    /// completes. Keys absent from d get whatever the BaseJsonDeserializer helpers yield for them.
    /// </summary>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out AddMessages.Response deserializedObject, bool isShorten = true) {
      deserializedObject = new AddMessages.Response();

      if (isShorten) {
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
        // BaseErrorCode is read through ParseEnum rather than ParseValue. The encoder writes it
        // with Enum.ToString, which gives the member name, or the number for a value with no named
        // member.
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
        // The nested parser receives isShorten, so mission entries are read with the same layout
        // as the response around them.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      } else {
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      return true;
    }

    public static string EncodeJsonString(AddMessages.Response deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// A null response gives an empty dictionary. Otherwise the string fields ServicePath,
    /// MessageKey and MessageArg are left out when null. Numbers, booleans, the error code and the
    /// mission list are always added.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(AddMessages.Response deserializedObject, bool isShorten = true) {
      System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();

      if (deserializedObject == null) {
        return dictionary;
      }
      if (isShorten) {
        if (deserializedObject.ServicePath != null) {
          dictionary.Add("P", deserializedObject.ServicePath);
        }
        // Numbers are written as invariant-culture strings. A RequestLatency of 1234 becomes
        // "1234", and a negative value keeps a plain leading minus sign, regardless of the current
        // culture.
        dictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Enum.ToString takes no culture here and writes the member name for defined values.
        dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null) {
          dictionary.Add("K", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null) {
          dictionary.Add("A", deserializedObject.MessageArg);
        }
        // The mission list entry is added even when UpdatedMissionInfos is null, so whatever
        // EncodeArray returns for null decides what appears under "M".
        dictionary.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        // IsUserRegistered is not in GetConvertDictionary, so it keeps its full name in this
        // layout. Boolean.ToString writes it as "True" or "False".
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      } else {
        if (deserializedObject.ServicePath != null) {
          dictionary.Add("ServicePath", deserializedObject.ServicePath);
        }
        dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null) {
          dictionary.Add("MessageKey", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null) {
          dictionary.Add("MessageArg", deserializedObject.MessageArg);
        }
        // The long branch also passes isShorten, which is false here, so the nested mission
        // objects are encoded with full names too.
        dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      return dictionary;
    }
  }
}
