/*
 * Converts a BattleChangeOpenBattle response to and from MiniJSON's dictionary and text forms,
 * using either one-letter or full property keys. Parsing goes from the string overload through
 * Json.Deserialize into the IDictionary overload, which fills a fresh Response field by field
 * through BaseJsonDeserializer helpers. Encoding runs the other way: EncodeJsonObject builds a
 * Dictionary and EncodeJsonString hands it to Json.Serialize. The isShorten flag must match on
 * both sides, because a payload written with one scheme and read with the other is looked up under
 * keys that are not there. GetConvertDictionary exposes the same renaming as a lookup table, and
 * nested time-stat and mission entries go to their own converters with the same flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_BattleChangeOpenBattle_Response
    {
        /// <summary>
        /// A response carries no service name here. Unlike the RecoverSp request converter in this
        /// document, the result is always empty.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        //プロパティ名変換リストを取得します
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Builds a new dictionary on every call, so callers may change it freely. Only the ten
            // base-response fields are mapped; ErrorCode, Bp and IsUserRegistered keep their full
            // names in both modes and never appear here. Dictionary.Add throws on a repeated key,
            // so a new entry needs a key not already used in the same branch.
            var dic = new Dictionary<string, string>();

            // true gives full to short, e.g. "ResponseTimeMs" to "R", and false gives the inverse,
            // "R" to "ResponseTimeMs". Both branches must list the same pairs, or a name is lost
            // when mapped one way and back. "R" means ResponseTimeMs here but RequestTimeMs in the
            // RecoverSp request map, so the tables cannot be shared across types.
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
        public static bool ParseJsonObject(string jsonString, out Shared.BattleChangeOpenBattle.Response deserializedObject, bool isShorten = true)
        {
            // The `as` cast yields null when the text is an array or a scalar rather than an
            // object, which sends those inputs down the false path.
            System.Collections.IDictionary dic = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An empty object "{}" is treated like unusable input. The out value is still a new
            // default Response, so callers never receive null, but they should check the return
            // value before trusting its fields.
            if(dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.BattleChangeOpenBattle.Response();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true whatever keys d holds, because every field is simply looked up. Success
        /// here does not show which fields the payload actually contained; only the string overload
        /// can report failure.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.BattleChangeOpenBattle.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.BattleChangeOpenBattle.Response();

            // Only the ten base fields switch keys between the branches. ErrorCode, Bp and
            // IsUserRegistered are read under the same names in both branches, which matches what
            // EncodeJsonObject writes.
            if(isShorten)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleChangeOpenBattle.ErrorCode>(d ,"ErrorCode");
                // isShorten is passed down so the nested converter reads the inner object's keys
                // in the same scheme as the outer one.
                deserializedObject.Bp=BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d,"P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d,"L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d ,"B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d,"K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d,"A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleChangeOpenBattle.ErrorCode>(d ,"ErrorCode");
                deserializedObject.Bp=BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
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
        public static string EncodeJsonString(Shared.BattleChangeOpenBattle.Response deserializedObject, bool isShorten = true)
        {
            // A null response serializes to an empty JSON object, because EncodeJsonObject returns
            // an empty dictionary for it.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// 指定のデータをJSONオブジェクトに変換します
        /// </summary>
        /// <param name="deserializedObject">変換対象のデータ</param>
        /// <param name="isShorten">プロパティ名を短い名前にする場合はtrue</param>
        /// <returns>変換後のJSONオブジェクト</returns>
        public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChangeOpenBattle.Response deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();

            // A null input gives an empty dictionary rather than an exception.
            if(deserializedObject == null)
            {
                return dic;
            }

            // The keys written here must mirror ParseJsonObject's matching branch exactly, or a
            // value written by one side is read under a different key by the other.
            if(isShorten)
            {                
                // Enums are written as their ToString text, which is the member name, or the bare
                // number when the value has no name. Renaming an enum member therefore changes the
                // text sent.
                dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
                // A null reference field is left out entirely rather than written as JSON null.
                // The value-type fields below are always written.
                if(deserializedObject.Bp !=null){
                    dic.Add("Bp",Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Bp, isShorten));
                }
                if(deserializedObject.ServicePath!=null){
                    dic.Add("P",deserializedObject.ServicePath);
                }
                // Numbers and flags go out as strings formatted with the invariant culture, so the
                // text does not depend on the thread's culture. For example, a latency of 1500
                // becomes "1500" and true becomes "True".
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
                // Unlike the other reference fields, the mission list is added with no null check.
                // Each entry is encoded by its own converter under the same isShorten flag.
                dic.Add("M",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {               
                // Long-name branch: it uses the same order and the same null rules as the short
                // branch, and only the keys differ, e.g. "L" becomes "RequestLatency".
                dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
                if(deserializedObject.Bp !=null){
                    dic.Add("Bp",Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Bp, isShorten));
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
