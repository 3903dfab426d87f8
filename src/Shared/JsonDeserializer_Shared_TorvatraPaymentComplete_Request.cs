/*
 * Maps Shared.TorvatraPaymentComplete.Request between an object and a MiniJSON dictionary. To
 * read, the string ParseJsonObject deserializes text and defers to the dictionary overload; to
 * write, EncodeJsonString serializes what EncodeJsonObject builds. GetServiceName returns the
 * ServiceName defined on the Request type, unlike the response converters, which return an empty
 * string. Only four fields have short keys. PaymentId, ShopCashIndex, ProcessTimeMs and
 * IsUserRegistered use full names in both modes.
 */
namespace Shared
{
  /// <summary>
  /// Converts Shared.TorvatraPaymentComplete.Request, the message sent to complete a purchase. Its short
  /// letters have their own meanings, which are separate from the response tables.
  /// </summary>
  public static class JsonDeserializer_Shared_TorvatraPaymentComplete_Request
  {
    /// <summary>
    /// サービス名を取得します。
    /// </summary>
    public static string GetServiceName() { return Shared.TorvatraPaymentComplete.Request.ServiceName; }
    
    /// <summary>
    /// 対応表(略称、正式名称)を取得します。
    /// </summary>
    /// <param name="isPropertyToShorten">省略を行うかどうか。</param>
    /// <returns>対応表(key=ANGELAが送る値、value=サーバが期待する値)。</returns>
    public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      // The table is rebuilt on each call; true maps full name to letter ("LoginId" -> "L") and
      // false maps letter to full name.
      System.Collections.Generic.Dictionary<string, string> sDic = new System.Collections.Generic.Dictionary<string, string>();
      if (isPropertyToShorten)
      {
        // Here "R" and "L" stand for RequestTimeMs and LoginId, whereas the response tables use
        // them for ResponseTimeMs and RequestLatency, so a table from one message cannot be
        // applied to another.
        sDic.Add("RequestTimeMs", "R");
        sDic.Add("VersionTimeMs", "V");
        sDic.Add("LoginId", "L");
        sDic.Add("SessionId", "S");
      }
      else
      {
        // Letters are dictionary keys in this branch, so each may appear only once, or Add throws
        // ArgumentException. Keep these rows the exact inverse of the rows above.
        sDic.Add("R", "RequestTimeMs");
        sDic.Add("V", "VersionTimeMs");
        sDic.Add("L", "LoginId");
        sDic.Add("S", "SessionId");
      }
      return sDic;
    }
    
    /// <summary>
    /// JSON文字列を Shared.TorvatraPaymentComplete.Request にデシリアライズします。
    /// </summary>
    /// <param name="jsonString">JSON文字列</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Request</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// Falseの場合、指定のOCSサービスにデータがなかった。
    /// </returns>
    public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentComplete.Request deserializedObject, bool isShorten = true)
    {
      // JSON文字列をデシリアライズする
      System.Collections.IDictionary sData = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
      // A top-level array or scalar fails the 'as' cast, and an empty object has Count 0. Both
      // return false and leave a new default Request in the out value.
      if (sData == null || sData.Count == 0)
      {
        // Field does not exist.
        deserializedObject = new Shared.TorvatraPaymentComplete.Request();
        return false;
      }
      // The same isShorten drives the key lookup, so short-key text must be read with true.
      return ParseJsonObject(sData, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// JSON文字列を Shared.TorvatraPaymentComplete.Request にデシリアライズします。
    /// </summary>
    /// <param name="d">JSON文字列をデシリアライズしたObject</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Request</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// </returns>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.TorvatraPaymentComplete.Request deserializedObject, bool isShorten = true)
    {
      // プロパティを格納します。
      deserializedObject = new Shared.TorvatraPaymentComplete.Request();
      // Both branches assign the same eight fields in the same order; four of them differ in key
      // between the modes.
      if (isShorten)
      {
        deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<System.String>(d, "PaymentId");
        deserializedObject.ShopCashIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ShopCashIndex");
        // The "R" key must match the letter both in GetConvertDictionary and in the isShorten
        // branch of EncodeJsonObject.
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        // ProcessTimeMs keeps its full name even in short mode, although the response converters
        // shorten their ProcessTimeMs to "T".
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<System.String>(d, "PaymentId");
        deserializedObject.ShopCashIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ShopCashIndex");
        deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
        deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
        deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }

      // Always true; only the string overload can report missing data.
      return true;
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentComplete.Request から JSON文字列 に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Request</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した JSON文字列。</returns>
    public static string EncodeJsonString(Shared.TorvatraPaymentComplete.Request deserializedObject, bool isShorten = true)
    {
      // Jsonに変換します。
      return MiniJSON.Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentComplete.Request から MiniJSON.Dictionary<,> に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Request</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した MiniJSON.Dictionary。</returns>
    public static System.Collections.Generic.Dictionary<string,object> EncodeJsonObject(Shared.TorvatraPaymentComplete.Request deserializedObject, bool isShorten = true)
    {
      System.Collections.Generic.Dictionary<string,object> sDic = new System.Collections.Generic.Dictionary<string,object>();
      // A null request encodes as an empty dictionary rather than throwing.
      if (deserializedObject == null)
      {
        return sDic;
      }
      if (isShorten)
      {
        // Null strings are omitted, so a null PaymentId, LoginId or SessionId produces no key at
        // all rather than a JSON null.
        if (deserializedObject.PaymentId != null)
        {
          sDic.Add("PaymentId", deserializedObject.PaymentId);
        }
        // Integers are written as invariant-culture text, e.g. ShopCashIndex 3 becomes "3"; the
        // Int64 timestamps below follow the same rule, so they have no locale separators.
        sDic.Add("ShopCashIndex", deserializedObject.ShopCashIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null)
        {
          sDic.Add("L", deserializedObject.LoginId);
        }
        if (deserializedObject.SessionId != null)
        {
          sDic.Add("S", deserializedObject.SessionId);
        }
        // IsUserRegistered is written as the string "True" or "False" under its full name in both
        // modes.
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }
      else
      {
        // Full-name branch: it must add the same entries in the same order as the short branch
        // above.
        if (deserializedObject.PaymentId != null)
        {
          sDic.Add("PaymentId", deserializedObject.PaymentId);
        }
        sDic.Add("ShopCashIndex", deserializedObject.ShopCashIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.LoginId != null)
        {
          sDic.Add("LoginId", deserializedObject.LoginId);
        }
        if (deserializedObject.SessionId != null)
        {
          sDic.Add("SessionId", deserializedObject.SessionId);
        }
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      // A new dictionary is returned on every call, and the caller may modify it freely.
      return sDic;
    }
  }
}
