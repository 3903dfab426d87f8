/*
 * Converts a RecoverSp request to and from MiniJSON dictionaries and text, using one-letter or
 * full keys as isShorten selects. The string overload of ParseJsonObject deserializes the text and
 * passes the dictionary to the IDictionary overload, which fills a new Request. For encoding,
 * EncodeJsonObject builds a Dictionary and EncodeJsonString serializes it. Both directions must
 * use the same flag, and GetConvertDictionary offers the matching rename table for the four
 * shortened fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_RecoverSp_Request
    {
        /// <summary>
        /// Unlike the response converters in this document, this returns the name held by the
        /// Request type itself.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.RecoverSp.Request.ServiceName;
        }

        //プロパティ名変換リストを取得します
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Only four fields are renamed; ProcessTimeMs and IsUserRegistered keep their full
            // keys in both modes. The letters belong to this type alone: here "R" is RequestTimeMs
            // and "L" is LoginId, while the response maps use the same letters for ResponseTimeMs
            // and RequestLatency.
            var dic = new Dictionary<string, string>();

            if(isPropertyToShorten)
            {
                dic.Add("RequestTimeMs" ,"R");
                dic.Add("VersionTimeMs" ,"V");
                dic.Add("LoginId" ,"L");
                dic.Add("SessionId" ,"S");
            }
            else
            {
                dic.Add("R" ,"RequestTimeMs");
                dic.Add("V" ,"VersionTimeMs");
                dic.Add("L" ,"LoginId");
                dic.Add("S" ,"SessionId");

            }

            return dic;
        }
        //RequestJsonオブジェクト変換クラス
        public static bool ParseJsonObject(string jsonString, out Shared.RecoverSp.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary dic = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // JSON that is an array or a scalar becomes null through the `as` cast. That input,
            // like "{}", returns false with a default Request in the out parameter, never null.
            if(dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.RecoverSp.Request();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Reports true whatever keys d contains; only the string overload can fail.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RecoverSp.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.RecoverSp.Request();

            // ProcessTimeMs and IsUserRegistered are read under their full names in both branches,
            // matching the keys EncodeJsonObject writes for them.
            if(isShorten)
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d,"L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d,"S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"IsUserRegistered");
            }
            else
            {
                // The full-key branch must read exactly the names the full-key encode branch
                // writes, or the value round-trips under a key nobody reads.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d,"VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d,"LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d,"SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d,"IsUserRegistered");

            }
            return true;
        }

        /// <summary>
        /// 指定のデータをJSON文字列に変換します
        /// </summary>
        /// <param name="deserializedObject">変換対象のデータ</param>
        /// <returns>変換後のJSON文字列</returns>
        public static string EncodeJsonString(Shared.RecoverSp.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// 指定のデータをJSONオブジェクトに変換します
        /// </summary>
        /// <param name="deserializedObject">変換対象のデータ</param>
        /// <param name="isShorten">プロパティ名を短い名前にする場合はtrue</param>
        /// <returns>変換後のJSONオブジェクト</returns>
        public static Dictionary<string, object> EncodeJsonObject(Shared.RecoverSp.Request deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();

            // A null request encodes as an empty dictionary, so EncodeJsonString produces an empty
            // JSON object.
            if(deserializedObject == null)
            {
                return dic;
            }

            if(isShorten)
            {                
                // Int64 and Boolean values are written as invariant-culture strings; for example,
                // a RequestTimeMs of 1700 becomes "1700". The two ids are omitted when null
                // instead of being written as JSON null.
                dic.Add("R",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("V",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.LoginId!=null){
                    dic.Add("L",deserializedObject.LoginId);
                }
                if(deserializedObject.SessionId!=null){
                    dic.Add("S",deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {               
                // Long-name branch: it writes the same values in the same order under full keys.
                // Keep it in step with the short branch and with ParseJsonObject.
                dic.Add("RequestTimeMs",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("VersionTimeMs",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.LoginId!=null){
                    dic.Add("LoginId",deserializedObject.LoginId);
                }
                if(deserializedObject.SessionId!=null){
                    dic.Add("SessionId",deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }
            return dic;
        }

    }
}
