/*
 * Converts AddMessages.Request objects to and from MiniJSON text in two key layouts. In the short
 * layout RequestTimeMs, VersionTimeMs and SessionId travel as "R", "V" and "S"; the long layout
 * uses the full property names. The string overload of ParseJsonObject deserializes the text and
 * hands the resulting dictionary to the dictionary overload. EncodeJsonString builds a dictionary
 * through EncodeJsonObject and serializes it. Both sides must use the same isShorten value,
 * because text encoded in one layout leaves the renamed fields unread when parsed in the other.
 * GetConvertDictionary lists only the renamed keys, so it must stay in step with the literal keys
 * in the parse and encode branches.
 */
namespace Shared {
  public static class JsonDeserializer_Shared_AddMessages_Request {
    public static string GetServiceName() {
      return AddMessages.Request.ServiceName;
    }

    /// <summary>
    /// Builds a new map on each call. With true it maps full name to short key, for example
    /// "RequestTimeMs" to "R". With false it maps the other way, "R" to "RequestTimeMs". Keys that
    /// are not listed, such as LoginId or ProcessTimeMs, are written the same way in both layouts.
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
    /// If the text does not deserialize to a dictionary, d is null; that and an empty object
    /// return false with a default Request.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out AddMessages.Request deserializedObject, bool isShorten = true) {
      System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

      if (d == null || d.Count == 0) {
        deserializedObject = new AddMessages.Request();
        return false;
      }
      // Only a non-empty object reaches the dictionary overload, so this overload is the only
      // place a false result comes from.
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Fills every property from d by key, starting from a new Request so no values from the caller
    /// carry over. It returns true whenever it completes, whichever keys are present. How a missing
    /// or mistyped key is read is left to BaseJsonDeserializer.ParseValue.
    /// </summary>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out AddMessages.Request deserializedObject, bool isShorten = true) {
      deserializedObject = new AddMessages.Request();

      // The two branches differ only in the keys used for RequestTimeMs, VersionTimeMs and
      // SessionId.
      if (isShorten) {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
        deserializedObject.MessageInfoJson = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageInfoJson");
        deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
        deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TimeMs");
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      } else {
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
        deserializedObject.MessageInfoJson = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageInfoJson");
        deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
        deserializedObject.TimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TimeMs");
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      return true;
    }

    /// <summary>
    /// Encoding null yields "{}", which the string ParseJsonObject turns back into false and a
    /// default Request.
    /// </summary>
    public static string EncodeJsonString(AddMessages.Request deserializedObject, bool isShorten = true) {
      return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }

    /// <summary>
    /// String properties are added only when non-null, so a null LoginId is absent from the output
    /// rather than written as a JSON null. The Int64 and Boolean properties are always added.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(AddMessages.Request deserializedObject, bool isShorten = true) {
      System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();

      if (deserializedObject == null) {
        return dictionary;
      }
      if (isShorten) {
        if (deserializedObject.LoginId != null) {
          dictionary.Add("LoginId", deserializedObject.LoginId);
        }
        if (deserializedObject.NickName != null) {
          dictionary.Add("NickName", deserializedObject.NickName);
        }
        if (deserializedObject.MessageInfoJson != null) {
          dictionary.Add("MessageInfoJson", deserializedObject.MessageInfoJson);
        }
        if (deserializedObject.Message != null) {
          dictionary.Add("Message", deserializedObject.Message);
        }
        // Numbers are stored as invariant-culture strings, so a TimeMs of 1500 becomes the JSON
        // string "1500", with no grouping separator or locale-specific form, whatever the current
        // culture is.
        dictionary.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.SessionId != null) {
          dictionary.Add("S", deserializedObject.SessionId);
        }
        // Boolean.ToString gives "True" or "False" with a capital letter, stored as a string
        // rather than a JSON boolean.
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      } else {
        if (deserializedObject.LoginId != null) {
          dictionary.Add("LoginId", deserializedObject.LoginId);
        }
        if (deserializedObject.NickName != null) {
          dictionary.Add("NickName", deserializedObject.NickName);
        }
        if (deserializedObject.MessageInfoJson != null) {
          dictionary.Add("MessageInfoJson", deserializedObject.MessageInfoJson);
        }
        if (deserializedObject.Message != null) {
          dictionary.Add("Message", deserializedObject.Message);
        }
        dictionary.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.SessionId != null) {
          dictionary.Add("SessionId", deserializedObject.SessionId);
        }
        dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      return dictionary;
    }
  }
}
