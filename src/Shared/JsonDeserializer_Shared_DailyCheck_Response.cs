/*
 * Converts DailyCheck.Response objects to and from JSON text, using the same two key styles as the
 * request converter. Only the ten fields listed in GetConvertDictionary get one-letter keys in the
 * short style: path, timings, update flag, base error code, message and mission updates. The
 * DailyCheck-specific fields keep their property names in both styles. Decoding takes MiniJSON's
 * dictionary through BaseJsonDeserializer and passes the matching DataClass converters'
 * ParseJsonObject for nested objects and lists. Encoding mirrors this with their EncodeJsonObject
 * methods, and isShorten is handed along to every nested converter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// データを固定フォーマットのJsonStringへ Encode / Decode するための
    /// Serializer・Deserializer を分離し
    /// 開発者が好きな形で値を取得できるように
    /// 値そのものを <see cref="DailyCheck.Response"/> で実装する形に変更しました
    /// </summary>
    public static class JsonDeserializer_Shared_DailyCheck_Response
    {
        /// <summary>
        /// サービス名を取得する
        /// </summary>
        public static string GetServiceName()
        {
            // Returns an empty string rather than a name; unlike the request converter, nothing is
            // read from DailyCheck.Response.
            return string.Empty;
        }

        /// <summary>
        /// Jsonのプロパティ名とクラスのプロパティ名のDictionaryを取得
        /// </summary>
        /// <param name="isPropertyToShorten">プロパティ名を短くするか</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> basicPropertyDictinary = new Dictionary<string, string>();

            // The letters overlap with the request table but mean different fields. "L" is
            // RequestLatency here and LoginId for a request, and "R" is ResponseTimeMs here and
            // RequestTimeMs there, so a short key only has meaning together with its message type.
            if( isPropertyToShorten )
            {
                basicPropertyDictinary.Add("ServicePath", "P");
                basicPropertyDictinary.Add("RequestLatency", "L");
                basicPropertyDictinary.Add("ProcessDelayMs", "D");
                basicPropertyDictinary.Add("ProcessTimeMs", "T");
                basicPropertyDictinary.Add("ResponseTimeMs", "R");
                basicPropertyDictinary.Add("NeedUpdateAsset", "U");
                basicPropertyDictinary.Add("BaseErrorCode", "B");
                basicPropertyDictinary.Add("MessageKey", "K");
                basicPropertyDictinary.Add("MessageArg", "A");
                basicPropertyDictinary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                basicPropertyDictinary.Add("P", "ServicePath");
                basicPropertyDictinary.Add("L", "RequestLatency");
                basicPropertyDictinary.Add("D", "ProcessDelayMs");
                basicPropertyDictinary.Add("T", "ProcessTimeMs");
                basicPropertyDictinary.Add("R", "ResponseTimeMs");
                basicPropertyDictinary.Add("U", "NeedUpdateAsset");
                basicPropertyDictinary.Add("B", "BaseErrorCode");
                basicPropertyDictinary.Add("K", "MessageKey");
                basicPropertyDictinary.Add("A", "MessageArg");
                basicPropertyDictinary.Add("M", "UpdatedMissionInfos");
            }
            return basicPropertyDictinary;
        }

        /// <summary>
        /// Jsonの文字列を Dictionary (C#)に変換
        /// </summary>
        /// <param name="jsonString">Json文字列</param>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static bool ParseJsonObject(string jsonString, out DailyCheck.Response deserializedObject, bool isShorten = true)
        {
            IDictionary deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Same guard as the request side. A non-object parse result, or an empty object such
            // as "{}", gives a default Response and false, so an empty body can be told apart from
            // a parsed one.
            if (deserializedDictionary == null || deserializedDictionary.Count == 0)
            {
                deserializedObject = new DailyCheck.Response();
                return false;
            }

            // Delegates the field reads to the dictionary overload with the same isShorten, whose
            // true result is passed on unchanged.
            return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Jsonのパース結果Dictionaryを Dictionary (C#)に変換
        /// </summary>
        /// <param name="d">Jsonのパース結果Dictionary</param>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static bool ParseJsonObject(IDictionary d, out DailyCheck.Response deserializedObject, bool isShorten = true)
        {
            // The result object is created first and each field is then assigned from the
            // dictionary. A field whose key is absent holds whatever BaseJsonDeserializer returns
            // for that case. This overload itself always returns true.
            deserializedObject = new DailyCheck.Response();

            // The two branches read the same fields in the same order. They differ only in the
            // keys of the ten fields from ServicePath onward, apart from IsUserRegistered.
            if( isShorten )
            {
                // Enums are read by ParseEnum, matching the encoder, which writes them with
                // ToString().
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<DailyCheck.ErrorCode>(d, "ErrorCode");
                deserializedObject.BasicEggAccelCount = BaseJsonDeserializer.ParseValue<Int32>(d, "BasicEggAccelCount");
                deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<Int32>(d, "RemainEggAccelCount");
                deserializedObject.VisibleCouponUI = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "VisibleCouponUI");
                // Each nested object is handed to its own type's ParseJsonObject together with
                // isShorten. A shortened response therefore passes the short style down into
                // EventDailyBonusData and the other nested classes.
                deserializedObject.EventDailyBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventDailyBonusData>(d, "EventDailyBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventDailyBonusData.ParseJsonObject);
                deserializedObject.DailyBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "DailyBonusCount");
                deserializedObject.DailyBonusReceive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "DailyBonusReceive");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<Int64>(d, "Money");
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
                deserializedObject.EventComebackBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventComebackBonusData>(d, "EventComebackBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusData.ParseJsonObject);
                deserializedObject.ComebackBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "ComebackBonusCount");
                deserializedObject.EventNewUserBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventNewUserBonusData>(d, "EventNewUserBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventNewUserBonusData.ParseJsonObject);
                deserializedObject.NewUserBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "NewUserBonusCount");
                deserializedObject.NewUserStartMs = BaseJsonDeserializer.ParseValue<Int64>(d, "NewUserStartMs");
                deserializedObject.NewUserEndMs = BaseJsonDeserializer.ParseValue<Int64>(d, "NewUserEndMs");
                // Lists go through ParseArray, which is given the per-element parser of
                // TimeLimitedBonusInfo and the same isShorten flag.
                deserializedObject.TimeLimitedBonusInfos = BaseJsonDeserializer.ParseArray<DataClass.TimeLimitedBonusInfo>(d, "TimeLimitedBonusInfos", isShorten, JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo.ParseJsonObject);
                deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
                // From here on the short branch uses the one-letter keys of GetConvertDictionary.
                // For example, ResponseTimeMs is read from "R", not from "ResponseTimeMs".
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered is not part of the conversion table and keeps its full name in
                // the short style, just as in the request converter.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // The full-name branch repeats the reads above with every key equal to the
                // property name. A field added to the response has to be added to both branches
                // here and to both encoder branches.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<DailyCheck.ErrorCode>(d, "ErrorCode");
                deserializedObject.BasicEggAccelCount = BaseJsonDeserializer.ParseValue<Int32>(d, "BasicEggAccelCount");
                deserializedObject.RemainEggAccelCount = BaseJsonDeserializer.ParseValue<Int32>(d, "RemainEggAccelCount");
                deserializedObject.VisibleCouponUI = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "VisibleCouponUI");
                deserializedObject.EventDailyBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventDailyBonusData>(d, "EventDailyBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventDailyBonusData.ParseJsonObject);
                deserializedObject.DailyBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "DailyBonusCount");
                deserializedObject.DailyBonusReceive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "DailyBonusReceive");
                deserializedObject.Money = BaseJsonDeserializer.ParseValue<Int64>(d, "Money");
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
                deserializedObject.EventComebackBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventComebackBonusData>(d, "EventComebackBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusData.ParseJsonObject);
                deserializedObject.ComebackBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "ComebackBonusCount");
                deserializedObject.EventNewUserBonusData = BaseJsonDeserializer.ParseClass<DataClass.EventNewUserBonusData>(d, "EventNewUserBonusData", isShorten, JsonDeserializer_Shared_DataClass_EventNewUserBonusData.ParseJsonObject);
                deserializedObject.NewUserBonusCount = BaseJsonDeserializer.ParseValue<Int32>(d, "NewUserBonusCount");
                deserializedObject.NewUserStartMs = BaseJsonDeserializer.ParseValue<Int64>(d, "NewUserStartMs");
                deserializedObject.NewUserEndMs = BaseJsonDeserializer.ParseValue<Int64>(d, "NewUserEndMs");
                deserializedObject.TimeLimitedBonusInfos = BaseJsonDeserializer.ParseArray<DataClass.TimeLimitedBonusInfo>(d, "TimeLimitedBonusInfos", isShorten, JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo.ParseJsonObject);
                deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // In this branch the mission updates are read under "UpdatedMissionInfos"; in the
                // short branch the same list sits under "M".
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        /// <summary>
        /// Dictionary (C#)のデータを Jsonの文字列に変換
        /// </summary>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static string EncodeJsonString(DailyCheck.Response deserializedObject, bool isShorten = true)
        {
            // Builds the intermediate dictionary with EncodeJsonObject and lets MiniJSON turn it
            // into text. The isShorten value chosen here decides every key, so the reader has to
            // pass the same value.
            IDictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Dictionary (C#)のデータを Jsonのエンコード結果 Dictionary に変換
        /// </summary>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static Dictionary<string, object> EncodeJsonObject(DailyCheck.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> e = new Dictionary<string, object>();

            // A null response yields an empty dictionary instead of throwing. That serializes to
            // "{}", which the string ParseJsonObject later reads back as a failed parse.
            if (deserializedObject == null)
            {
                return e;
            }

            if( isShorten )
            {
                // Enums are written with ToString(), so a defined ErrorCode value is sent as its
                // member name rather than its number. ParseEnum has to read it back from that
                // text.
                e.Add("ErrorCode" , deserializedObject.ErrorCode.ToString());
                // Numbers and booleans are written as invariant-culture strings, independent of
                // the device's locale. For example, a Money of 1200 becomes "1200" and a false
                // VisibleCouponUI becomes "False".
                e.Add("BasicEggAccelCount" , deserializedObject.BasicEggAccelCount.ToString(CultureInfo.InvariantCulture));
                e.Add("RemainEggAccelCount" , deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
                e.Add("VisibleCouponUI" , deserializedObject.VisibleCouponUI.ToString(CultureInfo.InvariantCulture));
                // Nested objects are encoded only when present, by their own type's
                // EncodeJsonObject with the same isShorten. A null one leaves its key out instead
                // of writing JSON null.
                if( deserializedObject.EventDailyBonusData != null )
                {
                    e.Add("EventDailyBonusData" , JsonDeserializer_Shared_DataClass_EventDailyBonusData.EncodeJsonObject(deserializedObject.EventDailyBonusData, isShorten));
                }
                e.Add("DailyBonusCount" , deserializedObject.DailyBonusCount.ToString(CultureInfo.InvariantCulture));
                e.Add("DailyBonusReceive" , deserializedObject.DailyBonusReceive.ToString(CultureInfo.InvariantCulture));
                e.Add("Money" , deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                e.Add("Fp" , deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.EventComebackBonusData != null )
                {
                    e.Add("EventComebackBonusData" , JsonDeserializer_Shared_DataClass_EventComebackBonusData.EncodeJsonObject(deserializedObject.EventComebackBonusData, isShorten));
                }
                e.Add("ComebackBonusCount" , deserializedObject.ComebackBonusCount.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.EventNewUserBonusData != null )
                {
                    e.Add("EventNewUserBonusData" , JsonDeserializer_Shared_DataClass_EventNewUserBonusData.EncodeJsonObject(deserializedObject.EventNewUserBonusData, isShorten));
                }
                e.Add("NewUserBonusCount" , deserializedObject.NewUserBonusCount.ToString(CultureInfo.InvariantCulture));
                e.Add("NewUserStartMs" , deserializedObject.NewUserStartMs.ToString(CultureInfo.InvariantCulture));
                e.Add("NewUserEndMs" , deserializedObject.NewUserEndMs.ToString(CultureInfo.InvariantCulture));
                // Unlike the nested objects, lists are always added. EncodeArray receives the list
                // as it is, null or not, along with the element encoder, and its return value is
                // stored under the key.
                e.Add("TimeLimitedBonusInfos" , BaseJsonDeserializer.EncodeArray(deserializedObject.TimeLimitedBonusInfos, isShorten, JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo.EncodeJsonObject));
                if( deserializedObject.UserMonthlyInfo != null )
                {
                    e.Add("UserMonthlyInfo" , JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
                }
                // Null strings (ServicePath, MessageKey, MessageArg) are omitted rather than
                // written as null, so the reader finds no key for them.
                if (deserializedObject.ServicePath != null)
                {
                    e.Add("P", deserializedObject.ServicePath);
                }
                // From here the short branch writes the one-letter keys of GetConvertDictionary,
                // for example ProcessTimeMs under "T" and NeedUpdateAsset under "U".
                e.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                e.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                e.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                e.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    e.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    e.Add("A", deserializedObject.MessageArg);
                }
                // Mission updates use "M" in the short style. Like the other list, the key is
                // added even when the property is null.
                e.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full key, matching the reader, which also looks it up
                // as "IsUserRegistered" in the short style.
                e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The full-name branch writes the same values in the same order, with property
                // names as keys. Each Add uses a distinct key, so Dictionary.Add never meets a
                // duplicate here.
                e.Add("ErrorCode" , deserializedObject.ErrorCode.ToString());
                e.Add("BasicEggAccelCount" , deserializedObject.BasicEggAccelCount.ToString(CultureInfo.InvariantCulture));
                e.Add("RemainEggAccelCount" , deserializedObject.RemainEggAccelCount.ToString(CultureInfo.InvariantCulture));
                e.Add("VisibleCouponUI" , deserializedObject.VisibleCouponUI.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.EventDailyBonusData != null )
                {
                    e.Add("EventDailyBonusData" , JsonDeserializer_Shared_DataClass_EventDailyBonusData.EncodeJsonObject(deserializedObject.EventDailyBonusData, isShorten));
                }
                e.Add("DailyBonusCount" , deserializedObject.DailyBonusCount.ToString(CultureInfo.InvariantCulture));
                e.Add("DailyBonusReceive" , deserializedObject.DailyBonusReceive.ToString(CultureInfo.InvariantCulture));
                e.Add("Money" , deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
                e.Add("Fp" , deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.EventComebackBonusData != null )
                {
                    e.Add("EventComebackBonusData" , JsonDeserializer_Shared_DataClass_EventComebackBonusData.EncodeJsonObject(deserializedObject.EventComebackBonusData, isShorten));
                }
                e.Add("ComebackBonusCount" , deserializedObject.ComebackBonusCount.ToString(CultureInfo.InvariantCulture));
                if( deserializedObject.EventNewUserBonusData != null )
                {
                    e.Add("EventNewUserBonusData" , JsonDeserializer_Shared_DataClass_EventNewUserBonusData.EncodeJsonObject(deserializedObject.EventNewUserBonusData, isShorten));
                }
                e.Add("NewUserBonusCount" , deserializedObject.NewUserBonusCount.ToString(CultureInfo.InvariantCulture));
                e.Add("NewUserStartMs" , deserializedObject.NewUserStartMs.ToString(CultureInfo.InvariantCulture));
                e.Add("NewUserEndMs" , deserializedObject.NewUserEndMs.ToString(CultureInfo.InvariantCulture));
                e.Add("TimeLimitedBonusInfos" , BaseJsonDeserializer.EncodeArray(deserializedObject.TimeLimitedBonusInfos, isShorten, JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo.EncodeJsonObject));
                if( deserializedObject.UserMonthlyInfo != null )
                {
                    e.Add("UserMonthlyInfo" , JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
                }
                if (deserializedObject.ServicePath != null)
                {
                    e.Add("ServicePath", deserializedObject.ServicePath);
                }
                e.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                e.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                e.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    e.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    e.Add("MessageArg", deserializedObject.MessageArg);
                }
                // Written under "UpdatedMissionInfos", the key the full-name reader expects.
                e.Add("UpdatedMissionInfos" , BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            // The dictionary holds strings for scalars and nested dictionaries or EncodeArray
            // results for the rest, ready for MiniJSON.Json.Serialize in EncodeJsonString.
            return e;
        }
    }
}
