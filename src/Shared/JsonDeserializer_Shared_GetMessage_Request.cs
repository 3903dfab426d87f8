/*
 * Converts GetMessage.Request objects to and from MiniJSON text, in the same way as the
 * AddMessages request converter. The string ParseJsonObject deserializes the text and delegates to
 * the dictionary overload, and EncodeJsonString serializes the dictionary that EncodeJsonObject
 * builds. Only RequestTimeMs, VersionTimeMs and SessionId are renamed in the short layout.
 * LoginId, PageNumber, ProcessTimeMs and IsUserRegistered keep their names in both layouts. Parse
 * and encode must use the same isShorten value so that the renamed fields are found.
 */
namespace Shared {
  public static class JsonDeserializer_Shared_GetMessage_Request {
    public static string GetServiceName() {
      return GetMessage.Request.ServiceName;
    }

    /// <summary>
    /// With true it maps full names to letters, such as "SessionId" to "S"; with false it maps the
    /// other way. It mirrors the literal keys used below and must be edited together with them.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();

      if (isPropertyToShorten) {
        dictionary.Add("RequestTimeMs", "R");
        dictionary.Add("VersionTimeMs", "V");
        dictionary.Add("SessionId", "S");
      } else {
        dictionary.Add("R", "RequestTimeMs");
        dictionary.Add("V", "VersionTimeMs");
        dictionary.Add("S", "SessionId");
      }
      return dictionary;
    }

    /// <summary>
    /// A non-object JSON text leaves d null; that and an empty object return false with a
    /// default Request.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out GetMessage.Request deserializedObject, bool isShorten = true) {
      System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
      
      if (d == null || d.Count == 0) {
        deserializedObject = new GetMessage.Request();
        return false;
      }
      // Reached only for a non-empty object, so a false result comes only from the check above.
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Starts from a new Request, assigns every property by key and returns true whichever keys d
    /// holds. PageNumber is read as Int32, unlike the Int64 timestamps.
    /// </summary>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out GetMessage.Request deserializedObject, bool isShorten = true) {
      deserializedObject = new GetMessage.Request();

      if (isShorten) {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.PageNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PageNumber");
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      } else {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.PageNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PageNumber");
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      return true;
    }

    public static string EncodeJsonString(GetMessage.Request deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// Null gives an empty dictionary that serializes as "{}", which the string parser then rejects
    /// with false. LoginId and SessionId are skipped when null, while the numeric and boolean
    /// fields are always written.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(GetMessage.Request deserializedObject, bool isShorten = true) {
      System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();

      if (deserializedObject == null) {
        return dictionary;
      }
      if (isShorten) {
        if (deserializedObject.LoginId != null) {
          dictionary.Add("LoginId", deserializedObject.LoginId);
        }
        // PageNumber is written as an invariant-culture string, so page 12 becomes "12", and the
        // parser reads it back through ParseValue<Int32>.
        dictionary.Add("PageNumber", deserializedObject.PageNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.SessionId != null) {
          dictionary.Add("S", deserializedObject.SessionId);
        }
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      } else {
        if (deserializedObject.LoginId != null) {
          dictionary.Add("LoginId", deserializedObject.LoginId);
        }
        dictionary.Add("PageNumber", deserializedObject.PageNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.SessionId != null) {
          dictionary.Add("SessionId", deserializedObject.SessionId);
        }
        // IsUserRegistered keeps its full name in both layouts and is written as "True" or
        // "False".
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      return dictionary;
    }
  }
}
