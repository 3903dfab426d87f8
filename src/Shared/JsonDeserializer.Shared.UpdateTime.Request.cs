/*
 * Converts the UpdateTime request to and from the MiniJSON dictionary form, reading and writing
 * either one-letter or long keys depending on isShorten. Only four fields have short keys;
 * ProcessTimeMs and IsUserRegistered keep their long names in both styles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared { // Assembly-CSharp
  public static class JsonDeserializer_Shared_UpdateTime_Request {
    /// <summary>
    /// Unlike the response converters, this returns the request type's ServiceName.
    /// </summary>
    public static string GetServiceName() {
      return (Shared.UpdateTime.Request.ServiceName);
    }
    
    /// <summary>
    /// Maps four request fields. The letters belong to this type only: "R" here means RequestTimeMs
    /// and "L" means LoginId, whereas in the response converters "R" is ResponseTimeMs and "L" is
    /// RequestLatency. A dictionary must therefore be read with the converter of its own type.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
      Dictionary<string, string> dic = new Dictionary<string, string>();

      if (isPropertyToShorten) {
        dic.Add("RequestTimeMs", "R");
        dic.Add("VersionTimeMs", "V");
        dic.Add("LoginId", "L");
        dic.Add("SessionId", "S");
      }
      else {
        dic.Add("R", "RequestTimeMs");
        dic.Add("V", "VersionTimeMs");
        dic.Add("L", "LoginId");
        dic.Add("S", "SessionId");
      }
      
      return (dic);
    }
    
    public static bool ParseJsonObject(string jsonString, out Shared.UpdateTime.Request deserializedObject, bool isShorten = true) {

      IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
      // Returns false for text that is not a JSON object or is an empty object; the out value is
      // still a new request.
      if (d == null || d.Count == 0) {
        deserializedObject = new Shared.UpdateTime.Request();
        return (false);
      }

      return (ParseJsonObject(d, out deserializedObject, isShorten));
    }
    
    /// <summary>
    /// Always returns true once it has a dictionary, whatever keys it holds.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.UpdateTime.Request deserializedObject, bool isShorten = true) {

      deserializedObject = new Shared.UpdateTime.Request();


      if (isShorten) {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        // ProcessTimeMs is read by its long name even in the short branch, matching its absence
        // from GetConvertDictionary.
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      
      return (true);
    }

    public static string EncodeJsonString(Shared.UpdateTime.Request deserializedObject, bool isShorten = true) {
      return (MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
    }

    /// <summary>
    /// A null request gives an empty dictionary. Numbers and the boolean are written as
    /// invariant-culture strings, and a null LoginId or SessionId is left out rather than written
    /// as null.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.UpdateTime.Request deserializedObject, bool isShorten = true) {
      Dictionary<string, object> d = new Dictionary<string, object>();
      if (deserializedObject == null) {
        return (d);
      }
            
      if (isShorten) {
        // A RequestTimeMs of 42 is written as "R": "42".
        d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null) {
          d.Add("L", deserializedObject.LoginId);
        }
        if (deserializedObject.SessionId != null) {
          d.Add("S", deserializedObject.SessionId);
        }
        d.Add("IsUserRegistered", ((bool)deserializedObject.IsUserRegistered).ToString(CultureInfo.InvariantCulture));
      }
      else {
        d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null) {
          d.Add("LoginId", deserializedObject.LoginId);
        }
        if (deserializedObject.SessionId != null) {
          d.Add("SessionId", deserializedObject.SessionId);
        }
        d.Add("IsUserRegistered", ((bool)deserializedObject.IsUserRegistered).ToString(CultureInfo.InvariantCulture));
      }
      
      return (d);
    }
  }
}
