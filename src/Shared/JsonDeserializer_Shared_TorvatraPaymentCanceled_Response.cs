/*
 * Maps Shared.TorvatraPaymentCanceled.Response between an object and a MiniJSON dictionary, using
 * either single-letter keys or full property names. To read JSON text, the string ParseJsonObject
 * deserializes it and hands the dictionary to the dictionary overload. To write it,
 * EncodeJsonString serializes the dictionary that EncodeJsonObject builds. The isShorten flag
 * picks the key set and is passed down to the UserMissionInfo parser and encoder, so nested
 * entries use the same naming as their parent. Nothing is kept between calls, and every method
 * builds a fresh dictionary or object.
 */
namespace Shared
{
  /// <summary>
  /// Converts Shared.TorvatraPaymentCanceled.Response to and from MiniJSON dictionaries. The short and
  /// full key sets must stay in step across GetConvertDictionary, ParseJsonObject and
  /// EncodeJsonObject.
  /// </summary>
  public static class JsonDeserializer_Shared_TorvatraPaymentCanceled_Response
  {
    /// <summary>
    /// サービス名を取得します。
    /// </summary>
    public static string GetServiceName() { return string.Empty; }
    
    /// <summary>
    /// 対応表(略称、正式名称)を取得します。
    /// </summary>
    /// <param name="isPropertyToShorten">省略を行うかどうか。</param>
    /// <returns>対応表(key=ANGELAが送る値、value=サーバが期待する値)。</returns>
    public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
      // A new table is built on every call, so a caller may change the returned dictionary without
      // affecting later calls.
      System.Collections.Generic.Dictionary<string, string> sDic = new System.Collections.Generic.Dictionary<string, string>();
      // true maps full name to letter, e.g. "ResponseTimeMs" -> "R", and false maps the reverse,
      // "R" -> "ResponseTimeMs". Only the ten header fields appear, which matches the parser and
      // encoder: they write ErrorCode, PaymentId and IsUserRegistered under full names in both
      // modes.
      if (isPropertyToShorten)
      {
        // A letter added here must also be used by the isShorten branches of ParseJsonObject and
        // EncodeJsonObject, and must be added in reverse in the else branch.
        sDic.Add("ServicePath", "P");
        sDic.Add("RequestLatency", "L");
        sDic.Add("ProcessDelayMs", "D");
        sDic.Add("ProcessTimeMs", "T");
        sDic.Add("ResponseTimeMs", "R");
        sDic.Add("NeedUpdateAsset", "U");
        sDic.Add("BaseErrorCode", "B");
        sDic.Add("MessageKey", "K");
        sDic.Add("MessageArg", "A");
        sDic.Add("UpdatedMissionInfos", "M");
      }
      else
      {
        // Letters are the keys in this branch, so each may appear only once; a repeat makes
        // Dictionary.Add throw ArgumentException and the whole call fails. Keep these rows the
        // exact inverse of the rows above.
        sDic.Add("P", "ServicePath");
        sDic.Add("L", "RequestLatency");
        sDic.Add("D", "ProcessDelayMs");
        sDic.Add("T", "ProcessTimeMs");
        sDic.Add("R", "ResponseTimeMs");
        sDic.Add("U", "NeedUpdateAsset");
        sDic.Add("B", "BaseErrorCode");
        sDic.Add("K", "MessageKey");
        sDic.Add("A", "MessageArg");
        sDic.Add("M", "UpdatedMissionInfos");
      }
      return sDic;
    }
    
    /// <summary>
    /// JSON文字列を Shared.TorvatraPaymentCanceled.Response にデシリアライズします。
    /// </summary>
    /// <param name="jsonString">JSON文字列</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentCanceled.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// Falseの場合、指定のOCSサービスにデータがなかった。
    /// </returns>
    public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentCanceled.Response deserializedObject, bool isShorten = true)
    {
      // JSON文字列をデシリアライズする
      System.Collections.IDictionary sData = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
      // Text that yields no JSON object ends here, because a top-level array or scalar makes the
      // 'as' cast return null. An empty object also lands here with Count 0, so "{}" counts as no
      // data rather than as a response with default fields.
      if (sData == null || sData.Count == 0)
      {
        // Field does not exist.
        deserializedObject = new Shared.TorvatraPaymentCanceled.Response();
        // The out value is still a new default Response and never null, so a caller that ignores
        // the false result can read it without a null check.
        return false;
      }
      // The same isShorten is used for lookup, so it must match how the text was written; with
      // false, the parser looks for full names such as "ServicePath" that a short-key payload does
      // not contain.
      return ParseJsonObject(sData, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// JSON文字列を Shared.TorvatraPaymentCanceled.Response にデシリアライズします。
    /// </summary>
    /// <param name="d">JSON文字列をデシリアライズしたObject</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentCanceled.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// </returns>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.TorvatraPaymentCanceled.Response deserializedObject, bool isShorten = true)
    {
      // プロパティを格納します。
      deserializedObject = new Shared.TorvatraPaymentCanceled.Response();
      // Both branches fill the same thirteen fields in the same order; only the ten header keys
      // differ, e.g. ServicePath comes from "P" here and from "ServicePath" below.
      if (isShorten)
      {
        // ErrorCode, PaymentId and IsUserRegistered keep their full names even in short mode, so
        // they have no entry in GetConvertDictionary.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentCanceled.ErrorCode>(d, "ErrorCode");
        deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<System.String>(d, "PaymentId");
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
        // BaseErrorCode is parsed as the Shared.BaseSocketItem.BaseErrorCode enum, a separate
        // field and type from the message-specific ErrorCode at the top.
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
        // isShorten is handed to the UserMissionInfo parser, so each array element is read with
        // the same key set as this response.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      else
      {
        // Full-name branch: the mission parser below receives isShorten, here false, so nested
        // entries must use full names too.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentCanceled.ErrorCode>(d, "ErrorCode");
        deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<System.String>(d, "PaymentId");
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }

      // Returns true on every path; only the string overload can return false.
      return true;
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentCanceled.Response から JSON文字列 に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentCanceled.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した JSON文字列。</returns>
    public static string EncodeJsonString(Shared.TorvatraPaymentCanceled.Response deserializedObject, bool isShorten = true)
    {
      // Jsonに変換します。
      return MiniJSON.Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentCanceled.Response から MiniJSON.Dictionary<,> に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentCanceled.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した MiniJSON.Dictionary。</returns>
    public static System.Collections.Generic.Dictionary<string,object> EncodeJsonObject(Shared.TorvatraPaymentCanceled.Response deserializedObject, bool isShorten = true)
    {
      System.Collections.Generic.Dictionary<string,object> sDic = new System.Collections.Generic.Dictionary<string,object>();
      // A null response encodes as an empty dictionary instead of throwing, so
      // EncodeJsonString(null) serializes an empty object.
      if (deserializedObject == null)
      {
        return sDic;
      }
      if (isShorten)
      {
        // Enums are written as their ToString text, which is the member name; a value with no
        // named member becomes its number as text.
        sDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        // A null string is left out entirely rather than written as JSON null, so the reader finds
        // the key absent.
        if (deserializedObject.PaymentId != null)
        {
          sDic.Add("PaymentId", deserializedObject.PaymentId);
        }
        if (deserializedObject.ServicePath != null)
        {
          sDic.Add("P", deserializedObject.ServicePath);
        }
        // Numbers are stored as invariant-culture strings, so a latency of 1500 becomes "1500"
        // with no group separator, whatever the device locale.
        sDic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Booleans become the strings "True" or "False", capitalised, rather than the JSON
        // literals true and false.
        sDic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("B", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null)
        {
          sDic.Add("K", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null)
        {
          sDic.Add("A", deserializedObject.MessageArg);
        }
        // The "M" entry is added without a null check, unlike the strings above.
        sDic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }
      else
      {
        // Full-name branch: it adds the same entries in the same order as the short branch, so the
        // two must change together.
        sDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        if (deserializedObject.PaymentId != null)
        {
          sDic.Add("PaymentId", deserializedObject.PaymentId);
        }
        if (deserializedObject.ServicePath != null)
        {
          sDic.Add("ServicePath", deserializedObject.ServicePath);
        }
        sDic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null)
        {
          sDic.Add("MessageKey", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null)
        {
          sDic.Add("MessageArg", deserializedObject.MessageArg);
        }
        sDic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      // The caller owns the returned dictionary; EncodeJsonString passes it straight to
      // MiniJSON.Json.Serialize.
      return sDic;
    }
  }
}
