/*
 * Converts the GetBattleList request between its object form, a MiniJSON dictionary and a JSON
 * string, in the same way as the GetBattleState converters. The string parser deserializes to a
 * dictionary and delegates to the dictionary parser. The encoder builds a dictionary and
 * serializes it. The isShorten flag switches the common request fields between one-letter and full
 * keys, and both sides must agree on it. The list-specific fields Offset, Reward and DisableOpen
 * are not in the rename table, so they use full names in both modes.
 */
namespace Shared
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using MiniJSON;
  using Shared;
  
  /// <summary>
  /// Shared.GetBattleList.Request用Javascript用コードを自動生成するツールによって生成されたファイル。
  /// </summary>
  public static class JsonDeserializer_Shared_GetBattleList_Request
  {
    /// <summary>
    /// Shared.GetBattleList.Request のサービス名を取得します。
    /// </summary>
    /// <returns>Shared.GetBattleList.Request のサービス名</returns>
    public static string GetServiceName()
    {
      // Returns the ServiceName member of the GetBattleList Request type.
      return Shared.GetBattleList.Request.ServiceName;
    }
    
    /// <summary>
    /// プロパティを短くできる場合は短く変換する辞書型配列を取得（key：元のプロパティ名，value：短いプロパティ名）
    /// </summary>
    /// <param name="isPropertyToShorten">プロパティを短い名前に変換する場合には true ，正式名称の場合には false 。</param>
    /// <returns>プロパティを短くできる場合は短く変換する辞書型配列</returns>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      // The table covers only the four common request fields. Offset, Reward, DisableOpen,
      // ProcessTimeMs and IsUserRegistered are absent and keep their full names.
      Dictionary<string, string> table = new Dictionary<string, string>();
      
      if (isPropertyToShorten)
      {
        // These four pairs match the GetBattleState request table, so both request types share the
        // same compact keys for their common fields.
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
    /// Shared.GetBattleList.Requestのjson文字列をShared.GetBattleList.Requestのオブジェクトにパース
    /// </summary>
    /// <param name="jsonString">shared.GetBattleList.Requestのjson文字列</param>
    /// <param name="deserializedObject">shared.GetBattleList.Requestオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      string jsonString,
      out Shared.GetBattleList.Request deserializedObject,
      bool isShorten = true)
    {
      // A top level that is not a JSON object makes the cast return null.
      var d = Json.Deserialize(jsonString) as IDictionary;
      // An empty object "{}" also returns false, although the dictionary overload would accept it.
      if (d == null || d.Count == 0)
      {
        // A default Request is still assigned, so the out value is never null.
        deserializedObject = new Shared.GetBattleList.Request();
        return false;
      }
      
      
      // The dictionary path always returns true, so the result here is false only for the two
      // cases above.
      return ParseJsonObject(d, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// Shared.GetBattleList.Requestのjson辞書オブジェクトをShared.GetBattleList.Requestのオブジェクトにパース
    /// </summary>
    /// <param name="d">Shared.GetBattleList.Requestのjson辞書オブジェクト</param>
    /// <param name="deserializedObject">shared.GetBattleList.Requestオブジェクト</param>
    /// <returns>パースに成功したかどうか</returns>
    public static bool ParseJsonObject(
      IDictionary d,
      out Shared.GetBattleList.Request deserializedObject,
      bool isShorten = true)
    {
      // Each property is read once from the dictionary. No key is required, and a missing one
      // leaves whatever ParseValue returns for it.
      deserializedObject = new Shared.GetBattleList.Request();
      
      if (isShorten)
      {
        // Offset is read as an int, unlike the long timing fields. Its key is the same in both
        // branches.
        deserializedObject.Offset = BaseJsonDeserializer.ParseValue<int>(d, "Offset");
        deserializedObject.Reward = BaseJsonDeserializer.ParseValue<bool>(d, "Reward");
        deserializedObject.DisableOpen = BaseJsonDeserializer.ParseValue<bool>(d, "DisableOpen");
        // In this branch the long key "RequestTimeMs" is not consulted, so a payload written with
        // full names loses this value here.
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.Offset = BaseJsonDeserializer.ParseValue<int>(d, "Offset");
        deserializedObject.Reward = BaseJsonDeserializer.ParseValue<bool>(d, "Reward");
        deserializedObject.DisableOpen = BaseJsonDeserializer.ParseValue<bool>(d, "DisableOpen");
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
    /// shared.GetBattleList.Requestオブジェクトをshared.GetBattleList.Requestのjson文字列にエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleList.Requestオブジェクト</param>
    /// <returns>Shared.GetBattleList.Requestのjson文字列</returns>
    public static string EncodeJsonString(Shared.GetBattleList.Request deserializedObject, bool isShorten = true)
    {
      // A null request encodes to an empty dictionary and serializes to "{}".
      return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
    }
    
    /// <summary>
    /// shared.GetBattleList.Requestオブジェクトをshared.GetBattleList.Requestのjson辞書オブジェクトにエンコード
    /// </summary>
    /// <param name="deserializedObject">shared.GetBattleList.Requestオブジェクト</param>
    /// <returns>Shared.GetBattleList.Requestのjson辞書オブジェクト</returns>
    public static Dictionary<string, object> EncodeJsonObject(Shared.GetBattleList.Request deserializedObject, bool isShorten = true)
    {
      var dictionaryObject = new Dictionary<string, object>();
      
      // A null argument yields an empty dictionary rather than an exception.
      if (deserializedObject == null)
      {
        return dictionaryObject;
      }
      
      
      if (isShorten)
      {
        // Values are written as invariant-culture strings. An Offset of 20 becomes "20", and a
        // Reward of true becomes "True".
        dictionaryObject.Add("Offset", deserializedObject.Offset.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("Reward", deserializedObject.Reward.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("DisableOpen", deserializedObject.DisableOpen.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

        // A null LoginId or SessionId is left out of the output instead of being written as JSON
        // null.
        if (deserializedObject.LoginId != null)
        { 
          dictionaryObject.Add("L", deserializedObject.LoginId);
        }

        if (deserializedObject.SessionId != null)
        { 
          dictionaryObject.Add("S", deserializedObject.SessionId);
        }

        dictionaryObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
      }
      else
      {
        // This branch mirrors the shortened one with full key names. Keep both branches and both
        // ParseJsonObject branches in step when adding a property.
        dictionaryObject.Add("Offset", deserializedObject.Offset.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("Reward", deserializedObject.Reward.ToString(CultureInfo.InvariantCulture));
        dictionaryObject.Add("DisableOpen", deserializedObject.DisableOpen.ToString(CultureInfo.InvariantCulture));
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
