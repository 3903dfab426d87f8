/*
 * Converts a RecoverSp response to and from MiniJSON dictionaries and text, under either
 * one-letter or full keys. Text is deserialized by the string overload of ParseJsonObject and
 * handed to the IDictionary overload, which fills a new Response through BaseJsonDeserializer
 * helpers. Encoding goes the other way: EncodeJsonObject builds a Dictionary and EncodeJsonString
 * serializes it. Besides the shared base fields, this response carries two cash results and a
 * nested time-stat object. The isShorten flag must match on both sides, and it is passed down to
 * the nested converters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_RecoverSp_Response
    {
        /// <summary>
        /// As with the other response converter here, a response has no service name, so the result
        /// is always empty.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        //プロパティ名変換リストを取得します
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on each call. It maps only the ten base fields; ErrorCode,
            // ResultCash, ResultFreeCash, TimeStatInfo and IsUserRegistered use the same key in
            // both modes and are absent. Adding a key that already exists in a branch makes
            // Dictionary.Add throw.
            var dic = new Dictionary<string, string>();

            // true maps full to short, e.g. "MessageKey" to "K"; false maps back, "K" to
            // "MessageKey". Keep both branches listing the same pairs so that a name survives a
            // trip through both maps.
            if(isPropertyToShorten)
            {
                dic.Add("ServicePath" ,"P");
                dic.Add("RequestLatency" ,"L");
                dic.Add("ProcessDelayMs" ,"D");
                dic.Add("ProcessTimeMs" ,"T");
                dic.Add("ResponseTimeMs" ,"R");
                dic.Add("NeedUpdateAsset" ,"U");
                dic.Add("BaseErrorCode" ,"B");
                dic.Add("MessageKey" ,"K");
                dic.Add("MessageArg" ,"A");
                dic.Add("UpdatedMissionInfos","M");
            }
            else
            {
                dic.Add("P" ,"ServicePath");
                dic.Add("L" ,"RequestLatency");
                dic.Add("D" ,"ProcessDelayMs");
                dic.Add("T" ,"ProcessTimeMs");
                dic.Add("R" ,"ResponseTimeMs");
                dic.Add("U" ,"NeedUpdateAsset");
                dic.Add("B" ,"BaseErrorCode");
                dic.Add("K" ,"MessageKey");
                dic.Add("A" ,"MessageArg");
                dic.Add("M","UpdatedMissionInfos");

            }

            return dic;
        }
        //ResponseJsonオブジェクト変換クラス
        public static bool ParseJsonObject(string jsonString, out Shared.RecoverSp.Response deserializedObject, bool isShorten = true)
        {
            // Text whose top level is not a JSON object fails the `as` cast and becomes null.
            System.Collections.IDictionary dic = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Null or "{}" both return false, yet still hand back a new default Response, so the
            // out value is never null and the return value is the only failure signal.
            if(dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.RecoverSp.Response();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true, since each field is looked up without checking whether its key
        /// exists.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RecoverSp.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RecoverSp.Response();

            // Only the ten base fields change keys between the branches. ErrorCode, the two cash
            // results, TimeStatInfo and IsUserRegistered are read under one name in both branches,
            // as EncodeJsonObject writes them.
            if(isShorten)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverSp.ErrorCode>(d ,"ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ResultFreeCash");
                // Passing isShorten along lets the nested converter choose its own key set in step
                // with this one.
                deserializedObject.TimeStatInfo=BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d,"P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d,"L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d ,"B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d,"K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d,"A");
                // Each mission entry is parsed by its own converter, which receives the same flag.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RecoverSp.ErrorCode>(d ,"ErrorCode");
                deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ResultCash");
                deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ResultFreeCash");
                deserializedObject.TimeStatInfo=BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d,"ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d,"RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d ,"BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d,"MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d,"MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"IsUserRegistered");

            }
            return true;
        }

        /// <summary>
        /// 指定のデータをJSON文字列に変換します
        /// </summary>
        /// <param name="deserializedObject">変換対象のデータ</param>
        /// <returns>変換後のJSON文字列</returns>
        public static string EncodeJsonString(Shared.RecoverSp.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// 指定のデータをJSONオブジェクトに変換します
        /// </summary>
        /// <param name="deserializedObject">変換対象のデータ</param>
        /// <param name="isShorten">プロパティ名を短い名前にする場合はtrue</param>
        /// <returns>変換後のJSONオブジェクト</returns>
        public static Dictionary<string, object> EncodeJsonObject(Shared.RecoverSp.Response deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();

            // A null input returns an empty dictionary, which EncodeJsonString turns into an empty
            // JSON object.
            if(deserializedObject == null)
            {
                return dic;
            }

            // The keys here must mirror ParseJsonObject's short branch, or the values come back
            // under names the parser does not look for.
            if(isShorten)
            {                
                // Enum values go out as ToString text, which is the member name, or a number if
                // the value has none. Renaming a member changes the text sent.
                dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
                // Int64 values are sent as invariant-culture strings; for example, a
                // ResultFreeCash of -250 becomes "-250" whatever the thread culture is.
                dic.Add("ResultCash",deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
                dic.Add("ResultFreeCash",deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
                // A null nested object or string field is skipped rather than written as JSON
                // null. Value-type fields are always present.
                if(deserializedObject.TimeStatInfo !=null){
                    dic.Add("TimeStatInfo",Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten));
                }
                if(deserializedObject.ServicePath!=null){
                    dic.Add("P",deserializedObject.ServicePath);
                }
                dic.Add("L",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("D",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("T",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("R",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("U",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dic.Add("B",deserializedObject.BaseErrorCode.ToString());
                if(deserializedObject.MessageKey!=null){
                    dic.Add("K",deserializedObject.MessageKey);
                }
                if(deserializedObject.MessageArg!=null){
                    dic.Add("A",deserializedObject.MessageArg);
                }
                // The mission list is added with no null check, unlike the other reference fields,
                // and its entries are encoded with the same flag.
                dic.Add("M",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {               
                // Long-name branch: it has the same order and null rules as the short branch, only
                // with full keys, e.g. "D" becomes "ProcessDelayMs".
                dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
                dic.Add("ResultCash",deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));
                dic.Add("ResultFreeCash",deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.TimeStatInfo !=null){
                    dic.Add("TimeStatInfo",Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.TimeStatInfo, isShorten));
                }
                if(deserializedObject.ServicePath!=null){
                    dic.Add("ServicePath",deserializedObject.ServicePath);
                }
                dic.Add("RequestLatency",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessDelayMs",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ResponseTimeMs",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("NeedUpdateAsset",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dic.Add("BaseErrorCode",deserializedObject.BaseErrorCode.ToString());
                if(deserializedObject.MessageKey!=null){
                    dic.Add("MessageKey",deserializedObject.MessageKey);
                }
                if(deserializedObject.MessageArg!=null){
                    dic.Add("MessageArg",deserializedObject.MessageArg);
                }
                dic.Add("UpdatedMissionInfos",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }
            return dic;
        }

    }
}
