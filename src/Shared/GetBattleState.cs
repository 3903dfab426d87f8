/*
 * Converts GetBattleState request and response objects to and from MiniJSON dictionaries and JSON
 * strings, with one static class per message type. Decoding goes from a string through
 * Json.Deserialize to an IDictionary, then reads each property through BaseJsonDeserializer.
 * Encoding goes the other way: it builds a Dictionary<string, object> and hands it to
 * Json.Serialize. Every parse and encode method takes an isShorten flag that chooses between
 * one-letter keys and full property names, and both sides must use the same setting, because each
 * branch looks only for its own key. GetConvertDictionary exposes the rename table for the keys
 * that shrink.
 */
namespace Shared
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using MiniJSON;
  using Shared;
  
  /// <summary>
  /// Shared.GetBattleState.Request用Javascript用コードを自動生成するツールによって生成されたファイル。
  /// </summary>
  public static class JsonDeserializer_Shared_GetBattleState_Request
  {
    /// <summary>
    /// Shared.GetBattleState.Request のサービス名を取得します。
    /// </summary>
    /// <returns>Shared.GetBattleState.Request のサービス名</returns>
    public static string GetServiceName()
    {
      // Returns the ServiceName member declared on the Request type itself, so the name is defined
      // in one place.
      return Shared.GetBattleState.Request.ServiceName;
    }
    
    /// <summary>
    /// プロパティを短くできる場合は短く変換する辞書型配列を取得（key：元のプロパティ名，value：短いプロパティ名）
    /// </summary>
    /// <param name="isPropertyToShorten">プロパティを短い名前に変換する場合には true ，正式名称の場合には false 。</param>
    /// <returns>プロパティを短くできる場合は短く変換する辞書型配列</returns>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      // Only four properties get one-letter keys. ProcessTimeMs and IsUserRegistered are not in
      // the table, and ParseJsonObject and EncodeJsonObject use their full names in both modes.
      Dictionary<string, string> table = new Dictionary<string, string>();
      
      // With true the map runs from full name to short key, for example "LoginId" -> "L". With
      // false it is the inverse, "L" -> "LoginId", which turns a compact payload back into
      // readable names.
      if (isPropertyToShorten)
      {
        // Short keys are unique only within one message type. In the Response table "L" means
        // RequestLatency and "R" means ResponseTimeMs, so a table from one type cannot be applied
        // to another type's payload.
        table.Add("RequestTimeMs", "R");
        table.Add("VersionTimeMs", "V");
        table.Add("LoginId", "L");
        table.Add("SessionId", "S");
      }
      else
      {
        table.Add("R", "RequestTimeMs");
        table.Add("V", "VersionTimeMs");
        table.Add("L", "LoginId");
        table.Add("S", "SessionId");
      }
      
      return table;
    }
    
    /// <summary>
    /// Shared.GetBattleState.Requestのjson文字列をShared.GetBattleState.Requestのオブジェクトにパース
    /// </summary>
    /// <param name="jsonString">shared.GetBattleState.Requestのjson文字列</param>
    /// <param name="deserializedObject">shared.GetBattleState.Requestオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      string jsonString,
      out Shared.GetBattleState.Request deserializedObject,
      bool isShorten = true)
    {
      // The "as IDictionary" cast yields null whenever the top level of the JSON is not an object,
      // for example an array or a bare number.
      var d = Json.Deserialize(jsonString) as IDictionary;
      // An empty object "{}" also counts as failure. This overload returns false for "{}", while
      // the dictionary overload would accept it and return true with default values.
      if (d == null || d.Count == 0)
      {
        // The out parameter receives a fresh default Request before false is returned, so callers
        // get a non-null object on both paths.
        deserializedObject = new Shared.GetBattleState.Request();
        return false;
      }
      
      
      // isShorten is passed through unchanged, so the text must have been encoded with the same
      // setting.
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// Shared.GetBattleState.Requestのjson辞書オブジェクトをShared.GetBattleState.Requestのオブジェクトにパース
    /// </summary>
    /// <param name="d">Shared.GetBattleState.Requestのjson辞書オブジェクト</param>
    /// <param name="deserializedObject">shared.GetBattleState.Requestオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      IDictionary d,
      out Shared.GetBattleState.Request deserializedObject,
      bool isShorten = true)
    {
      // This overload assigns every property in one pass and has no failure path: it returns true
      // for any dictionary. A missing or mismatched key leaves the property with whatever
      // ParseValue returns for it.
      deserializedObject = new Shared.GetBattleState.Request();
      
      // Only the four keys from GetConvertDictionary are read by their letter here. A payload
      // encoded with full names and read in this branch does not pick up RequestTimeMs,
      // VersionTimeMs, LoginId or SessionId, because those long keys are never looked up.
      if (isShorten)
      {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      
      return true;
    }
    
    
    /// <summary>
    /// shared.GetBattleState.Requestオブジェクトをshared.GetBattleState.Requestのjson文字列にエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleState.Requestオブジェクト</param>
    /// <returns>Shared.GetBattleState.Requestのjson文字列</returns>
    public static string EncodeJsonString(Shared.GetBattleState.Request deserializedObject, bool isShorten = true)
    {
      // The dictionary is built first and then serialized. A null request becomes an empty
      // dictionary and therefore "{}", which the string overload of ParseJsonObject rejects by
      // returning false.
      return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    
    /// <summary>
    /// shared.GetBattleState.Requestオブジェクトをshared.GetBattleState.Requestのjson辞書オブジェクトにエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleState.Requestオブジェクト</param>
    /// <returns>Shared.GetBattleState.Requestのjson辞書オブジェクト</returns>
    public static Dictionary<string, object> EncodeJsonObject(Shared.GetBattleState.Request deserializedObject, bool isShorten = true)
    {
      var dictionaryObject = new Dictionary<string, object>();
      
      // A null argument produces an empty dictionary instead of an exception.
      if (deserializedObject == null)
      {
        return dictionaryObject;
      }
      
      
      if (isShorten)
      {
        // Numbers are stored as invariant-culture strings, not JSON numbers. A RequestTimeMs of
        // 1500 becomes "R": "1500" on every locale, and the decode side reads it back through
        // ParseValue<long>.
        dictionaryObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

        // A null LoginId or SessionId is left out entirely rather than written as JSON null, so
        // that key is absent from the output.
        if (deserializedObject.LoginId != null)
        { 
          dictionaryObject.Add("L", deserializedObject.LoginId);
        }

        if (deserializedObject.SessionId != null)
        { 
          dictionaryObject.Add("S", deserializedObject.SessionId);
        }

        // bool.ToString produces "True" or "False" with a capital letter, and it is written as a
        // string, not a JSON boolean.
        dictionaryObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        // The long-name branch matches the short one key for key. A property added to one branch
        // must also be added to the other and to both branches of ParseJsonObject, or a round trip
        // in that mode loses it.
        dictionaryObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

        if (deserializedObject.LoginId != null)
        { 
          dictionaryObject.Add("LoginId", deserializedObject.LoginId);
        }

        if (deserializedObject.SessionId != null)
        { 
          dictionaryObject.Add("SessionId", deserializedObject.SessionId);
        }

        dictionaryObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      
      return dictionaryObject;
    }
  }
}

namespace Shared
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using MiniJSON;
  using Shared;
  
  /// <summary>
  /// Shared.GetBattleState.Response用Javascript用コードを自動生成するツールによって生成されたファイル。
  /// </summary>
  public static class JsonDeserializer_Shared_GetBattleState_Response
  {
    /// <summary>
    /// Shared.GetBattleState.Response のサービス名を取得します。
    /// </summary>
    /// <returns>Shared.GetBattleState.Response のサービス名</returns>
    public static string GetServiceName()
    {
      // The Request class returns its type's ServiceName, but this method returns an empty string.
      return string.Empty;
    }
    
    /// <summary>
    /// プロパティを短くできる場合は短く変換する辞書型配列を取得（key：元のプロパティ名，value：短いプロパティ名）
    /// </summary>
    /// <param name="isPropertyToShorten">プロパティを短い名前に変換する場合には true ，正式名称の場合には false 。</param>
    /// <returns>プロパティを短くできる場合は短く変換する辞書型配列</returns>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      // Ten common response properties get short keys. ErrorCode, BattleExist, BattleHostInfo and
      // IsUserRegistered are not in the table and keep their full names in both modes.
      Dictionary<string, string> table = new Dictionary<string, string>();
      
      if (isPropertyToShorten)
      {
        table.Add("ServicePath", "P");
        table.Add("RequestLatency", "L");
        table.Add("ProcessDelayMs", "D");
        table.Add("ProcessTimeMs", "T");
        table.Add("ResponseTimeMs", "R");
        table.Add("NeedUpdateAsset", "U");
        table.Add("BaseErrorCode", "B");
        table.Add("MessageKey", "K");
        table.Add("MessageArg", "A");
        table.Add("UpdatedMissionInfos", "M");
      }
      else
      {
        table.Add("P", "ServicePath");
        table.Add("L", "RequestLatency");
        table.Add("D", "ProcessDelayMs");
        table.Add("T", "ProcessTimeMs");
        table.Add("R", "ResponseTimeMs");
        table.Add("U", "NeedUpdateAsset");
        table.Add("B", "BaseErrorCode");
        table.Add("K", "MessageKey");
        table.Add("A", "MessageArg");
        table.Add("M", "UpdatedMissionInfos");
      }
      
      return table;
    }
    
    /// <summary>
    /// Shared.GetBattleState.Responseのjson文字列をShared.GetBattleState.Responseのオブジェクトにパース
    /// </summary>
    /// <param name="jsonString">shared.GetBattleState.Responseのjson文字列</param>
    /// <param name="deserializedObject">shared.GetBattleState.Responseオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      string jsonString,
      out Shared.GetBattleState.Response deserializedObject,
      bool isShorten = true)
    {
      // As in the Request class, a top level that is not an object, or an empty object, returns
      // false with a default Response.
      var d = Json.Deserialize(jsonString) as IDictionary;
      if (d == null || d.Count == 0)
      {
        deserializedObject = new Shared.GetBattleState.Response();
        return false;
      }
      
      
      // isShorten is forwarded unchanged to the dictionary overload.
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// Shared.GetBattleState.Responseのjson辞書オブジェクトをShared.GetBattleState.Responseのオブジェクトにパース
    /// </summary>
    /// <param name="d">Shared.GetBattleState.Responseのjson辞書オブジェクト</param>
    /// <param name="deserializedObject">shared.GetBattleState.Responseオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      IDictionary d,
      out Shared.GetBattleState.Response deserializedObject,
      bool isShorten = true)
    {
      // Enums are read with ParseEnum. Nested types are read with ParseClass and ParseArray, which
      // take the nested type's own ParseJsonObject as a callback. isShorten is forwarded to those
      // callbacks, so nested objects must use the same key style as the outer one.
      deserializedObject = new Shared.GetBattleState.Response();
      
      if (isShorten)
      {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetBattleState.ErrorCode>(d, "ErrorCode");
        deserializedObject.BattleExist = BaseJsonDeserializer.ParseValue<bool>(d, "BattleExist");
        // BattleHostInfo stays under its full key even in shortened mode, but its contents are
        // read by its own parser with isShorten set to true.
        deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
        // Each element of the "M" array is handed to UserMissionInfo's ParseJsonObject.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetBattleState.ErrorCode>(d, "ErrorCode");
        deserializedObject.BattleExist = BaseJsonDeserializer.ParseValue<bool>(d, "BattleExist");
        deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      
      return true;
    }
    
    
    /// <summary>
    /// shared.GetBattleState.Responseオブジェクトをshared.GetBattleState.Responseのjson文字列にエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleState.Responseオブジェクト</param>
    /// <returns>Shared.GetBattleState.Responseのjson文字列</returns>
    public static string EncodeJsonString(Shared.GetBattleState.Response deserializedObject, bool isShorten = true)
    {
      return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    
    /// <summary>
    /// shared.GetBattleState.Responseオブジェクトをshared.GetBattleState.Responseのjson辞書オブジェクトにエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleState.Responseオブジェクト</param>
    /// <returns>Shared.GetBattleState.Responseのjson辞書オブジェクト</returns>
    public static Dictionary<string, object> EncodeJsonObject(Shared.GetBattleState.Response deserializedObject, bool isShorten = true)
    {
      var dictionaryObject = new Dictionary<string, object>();
      
      if (deserializedObject == null)
      {
        return dictionaryObject;
      }
      
      
      if (isShorten)
      {
        // Enum.ToString writes the member's name, or its number when the value matches no named
        // member. The enum goes into the JSON as a string, which ParseEnum reads back.
        dictionaryObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        dictionaryObject.Add("BattleExist", deserializedObject.BattleExist.ToString(CultureInfo.InvariantCulture));

        // A non-null BattleHostInfo is embedded as a nested dictionary built by its own encoder. A
        // null one leaves the key out.
        if (deserializedObject.BattleHostInfo != null)
        { 
          dictionaryObject.Add("BattleHostInfo", Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
        }

        if (deserializedObject.ServicePath != null)
        { 
          dictionaryObject.Add("P", deserializedObject.ServicePath);
        }
        dictionaryObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("B", deserializedObject.BaseErrorCode.ToString());

        if (deserializedObject.MessageKey != null)
        { 
          dictionaryObject.Add("K", deserializedObject.MessageKey);
        }

        if (deserializedObject.MessageArg != null)
        { 
          dictionaryObject.Add("A", deserializedObject.MessageArg);
        }
        // UpdatedMissionInfos is added without a null check, unlike the string properties. What is
        // stored for a null list depends on EncodeArray.
        dictionaryObject.Add("M", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        dictionaryObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        // This branch mirrors the shortened branch key for key, using full property names;
        // ErrorCode and BattleExist read the same in both.
        dictionaryObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        dictionaryObject.Add("BattleExist", deserializedObject.BattleExist.ToString(CultureInfo.InvariantCulture));

        if (deserializedObject.BattleHostInfo != null)
        { 
          dictionaryObject.Add("BattleHostInfo", Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
        }

        if (deserializedObject.ServicePath != null)
        { 
          dictionaryObject.Add("ServicePath", deserializedObject.ServicePath);
        }
        dictionaryObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

        if (deserializedObject.MessageKey != null)
        { 
          dictionaryObject.Add("MessageKey", deserializedObject.MessageKey);
        }

        if (deserializedObject.MessageArg != null)
        { 
          dictionaryObject.Add("MessageArg", deserializedObject.MessageArg);
        }
        // The array encoder receives the same isShorten, so the mission entries use long keys in
        // this branch.
        dictionaryObject.Add("UpdatedMissionInfos", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
        dictionaryObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      
      return dictionaryObject;
    }
  }
}
