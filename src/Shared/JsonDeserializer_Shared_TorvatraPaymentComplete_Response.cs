/*
 * Maps Shared.TorvatraPaymentComplete.Response between an object and a MiniJSON dictionary, in
 * short-key or full-key form. To read, the string ParseJsonObject turns JSON text into a
 * dictionary and defers to the dictionary overload; to write, EncodeJsonString serializes the
 * dictionary built by EncodeJsonObject. Two nested types go through their own converters, both
 * given the same isShorten flag. UserRewardInfo uses ParseClass and the UserRewardInfo encoder;
 * the UserMissionInfo list uses ParseArray and EncodeArray. Only the ten header fields have
 * letters, while the balances, reward, ErrorCode and IsUserRegistered keep full names in both
 * modes.
 */
namespace Shared
{
  /// <summary>
  /// Converts Shared.TorvatraPaymentComplete.Response, which carries the balances after purchase, the
  /// reward, mission updates and the shared response header fields.
  /// </summary>
  public static class JsonDeserializer_Shared_TorvatraPaymentComplete_Response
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
      // The table is rebuilt on each call; true maps full name to letter, e.g. "RequestLatency" ->
      // "L", and false maps the letter back.
      System.Collections.Generic.Dictionary<string, string> sDic = new System.Collections.Generic.Dictionary<string, string>();
      if (isPropertyToShorten)
      {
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
        // Letters are the keys in this branch, so a repeated letter makes Dictionary.Add throw
        // ArgumentException. Keep this branch the exact inverse of the one above, and in step with
        // the keys read in the isShorten branch of ParseJsonObject.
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
    /// JSON文字列を Shared.TorvatraPaymentComplete.Response にデシリアライズします。
    /// </summary>
    /// <param name="jsonString">JSON文字列</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// Falseの場合、指定のOCSサービスにデータがなかった。
    /// </returns>
    public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentComplete.Response deserializedObject, bool isShorten = true)
    {
      // JSON文字列をデシリアライズする
      System.Collections.IDictionary sData = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
      // Text that is not a JSON object, or is an empty object, ends here with false and a default
      // Response in the out value; a top-level array or scalar fails the 'as' cast.
      if (sData == null || sData.Count == 0)
      {
        // Field does not exist.
        deserializedObject = new Shared.TorvatraPaymentComplete.Response();
        return false;
      }
      // The flag is passed through unchanged and must match how the text was written; reading
      // short keys with false looks up full names that the text lacks.
      return ParseJsonObject(sData, out deserializedObject, isShorten);
    }
    
    /// <summary>
    /// JSON文字列を Shared.TorvatraPaymentComplete.Response にデシリアライズします。
    /// </summary>
    /// <param name="d">JSON文字列をデシリアライズしたObject</param>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>
    /// Trueの場合、デシリアライズ成功。
    /// </returns>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.TorvatraPaymentComplete.Response deserializedObject, bool isShorten = true)
    {
      // プロパティを格納します。
      deserializedObject = new Shared.TorvatraPaymentComplete.Response();
      // Both branches fill the same seventeen fields in the same order; only the ten header keys
      // change between them.
      if (isShorten)
      {
        // This ErrorCode is the TorvatraPaymentComplete enum, while BaseErrorCode further down is
        // read as Shared.BaseSocketItem.BaseErrorCode. They are distinct fields with distinct
        // types.
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentComplete.ErrorCode>(d, "ErrorCode");
        // ResultCash, ResultFreeCash and ResultMoney are read as Int64, but ResultFp as Int32, so
        // the encoder and any change to the Response type must keep these widths.
        deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultCash");
        deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultFreeCash");
        deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultMoney");
        deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ResultFp");
        // isShorten is handed to the UserRewardInfo parser, so the nested object is read with the
        // same key set as this response.
        deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserRewardInfo>(JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject));
        // From here on the header fields use their letters, "P" through "M", in the same order as
        // GetConvertDictionary lists them.
        deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
        deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
        deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
        deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
        deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
        deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
        deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
        deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
        deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
        // Each array element is parsed by the UserMissionInfo converter with the same isShorten.
        deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
        deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
      }
      else
      {
        deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentComplete.ErrorCode>(d, "ErrorCode");
        deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultCash");
        deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultFreeCash");
        deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResultMoney");
        deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ResultFp");
        // Full-name branch: the nested reward and mission converters still receive isShorten, here
        // false, so they also expect full names.
        deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserRewardInfo>(JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject));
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

      // Always true; only the string overload returns false.
      return true;
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentComplete.Response から JSON文字列 に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した JSON文字列。</returns>
    public static string EncodeJsonString(Shared.TorvatraPaymentComplete.Response deserializedObject, bool isShorten = true)
    {
      // Jsonに変換します。
      return MiniJSON.Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
    }
    
    /// <summary>
    /// Shared.TorvatraPaymentComplete.Response から MiniJSON.Dictionary<,> に変換します。
    /// </summary>
    /// <param name="deserializedObject">Shared.TorvatraPaymentComplete.Response</param>
    /// <param name="isShorten">省略を行うかどうか。</param>
    /// <returns>C# から変換した MiniJSON.Dictionary。</returns>
    public static System.Collections.Generic.Dictionary<string,object> EncodeJsonObject(Shared.TorvatraPaymentComplete.Response deserializedObject, bool isShorten = true)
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
        // ErrorCode and BaseErrorCode are written as enum ToString text, the member name, and fall
        // back to the number only for a value with no named member.
        sDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        // Int64 and Int32 balances become invariant-culture strings, e.g. ResultMoney 120000
        // becomes "120000" with no separators.
        sDic.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultFp", deserializedObject.ResultFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // A null UserRewardInfo leaves its key out. Otherwise the nested encoder returns a
        // dictionary, which becomes a JSON object inside this one.
        if (deserializedObject.UserRewardInfo != null)
        {
          sDic.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
        }
        if (deserializedObject.ServicePath != null)
        {
          sDic.Add("P", deserializedObject.ServicePath);
        }
        // Header numbers are written as strings in the same way, and NeedUpdateAsset becomes
        // "True" or "False".
        sDic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // BaseErrorCode goes under "B" here and under "BaseErrorCode" in the else branch; both
        // must match the letters in GetConvertDictionary.
        sDic.Add("B", deserializedObject.BaseErrorCode.ToString());
        if (deserializedObject.MessageKey != null)
        {
          sDic.Add("K", deserializedObject.MessageKey);
        }
        if (deserializedObject.MessageArg != null)
        {
          sDic.Add("A", deserializedObject.MessageArg);
        }
        // The mission list key is added with no null check, unlike UserRewardInfo, which is
        // skipped when null.
        sDic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }
      else
      {
        // Full-name branch: it adds the same entries in the same order as the short branch, and
        // only the header keys differ.
        sDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
        sDic.Add("ResultCash", deserializedObject.ResultCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
        sDic.Add("ResultFp", deserializedObject.ResultFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (deserializedObject.UserRewardInfo != null)
        {
          sDic.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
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
        // The nested encoder also receives isShorten, here false, so mission entries are written
        // with full names.
        sDic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
        sDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }

      // The caller owns the returned dictionary; EncodeJsonString passes it straight to
      // MiniJSON.Json.Serialize.
      return sDic;
    }
  }
}
