/*
 * Converts Shared.CardSelectEvolve.Response to and from MiniJSON dictionaries and strings. It has
 * two key forms: a shortened one that uses one-letter keys for the common response members, and
 * one that uses full member names. The string parse overload deserializes the text and passes the
 * dictionary to the dictionary overload, and EncodeJsonString serializes whatever EncodeJsonObject
 * builds. The nested UserCardInfo and each UserMissionInfo go to their own
 * JsonDeserializer_Shared_DataClass_* helpers, which receive the same isShorten flag so a whole
 * tree uses one key form. GetConvertDictionary lists the same key pairs that the parse and encode
 * branches hard-code.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;


namespace Shared
{
    /// <summary>
    /// JSON逆シリアライズクラス
    /// </summary>
    public static class JsonDeserializer_Shared_CardSelectEvolve_Response {
        // サービス名を各必要があるかもしれないので作っておく
        public static string GetServiceName() {
            // Returns an empty string, whereas the EmptyDeck request helper returns its type's
            // ServiceName.
            return	string.Empty;
        }
        
        
        /// <summary>
        /// プロパティの圧縮に対する辞書を作成
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
            
            // The dictionary holds ten pairs; for example, ServicePath maps to P in shortening
            // mode and P maps back to ServicePath otherwise. ErrorCode, UserCardInfo and
            // IsUserRegistered have no entry because the parse and encode code below keeps their
            // full names in both forms.
            Dictionary<string, string> dicString= new Dictionary<string, string>();

			if(isPropertyToShorten) {
				dicString.Add("ServicePath", "P");
				dicString.Add("RequestLatency", "L");
				dicString.Add("ProcessDelayMs", "D");
				dicString.Add("ProcessTimeMs", "T");
				dicString.Add("ResponseTimeMs", "R");
				dicString.Add("NeedUpdateAsset", "U");
				dicString.Add("BaseErrorCode", "B");
				dicString.Add("MessageKey", "K");
				dicString.Add("MessageArg", "A");
				dicString.Add("UpdatedMissionInfos", "M");} else {dicString.Add("P", "ServicePath");
				// This is the reverse direction, from short key to full name; the ten short keys
				// are distinct, so no Add here hits a duplicate key.
				dicString.Add("L", "RequestLatency");
				dicString.Add("D", "ProcessDelayMs");
				dicString.Add("T", "ProcessTimeMs");
				dicString.Add("R", "ResponseTimeMs");
				dicString.Add("U", "NeedUpdateAsset");
				dicString.Add("B", "BaseErrorCode");
				dicString.Add("K", "MessageKey");
				dicString.Add("A", "MessageArg");
				dicString.Add("M", "UpdatedMissionInfos");}
						
			// A new dictionary is built on every call, so a caller changing the result does not
			// affect later calls.
			return dicString;
		}
        
        
        
        /// <summary>
        /// JSON文字列をデシリアライズしてインスタンスに変換する.
        /// 引数で指定した要求はString型で返される。
        /// </summary>
        /// <param name="jsonString">Json string.</param>
        public static bool ParseJsonObject(string jsonString, out Shared.CardSelectEvolve.Response deserializedObject, bool isShorten=true ) {
            
            // Text that deserializes to something other than a JSON object, such as an array or a
            // bare value, leaves d null through the as cast.
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A null or empty object returns false, but the out parameter still receives a
            // default-constructed Response.
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.CardSelectEvolve.Response();
                return false;
            }
            // Once a non-empty object is found, the result is that of the dictionary overload,
            // which returns true.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// DictionaryからJSONをデシリアライズしてインスタンスに変換する
        /// </summary>
        /// <param name="d">Dictionary.</param>
        public static bool ParseJsonObject(IDictionary d, out Shared.CardSelectEvolve.Response deserializedObject, bool isShorten=true) {

            // Both branches assign every member from d; how a missing or mistyped key is turned
            // into a value is decided inside BaseJsonDeserializer.
            deserializedObject = new Shared.CardSelectEvolve.Response();

            // 圧縮されたJSONの場合の処理
            if(isShorten) {

            // ● 変換対象のメンバの処理
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardSelectEvolve.ErrorCode>(d, "ErrorCode");
                // ErrorCode, UserCardInfo and IsUserRegistered are read under their full names
                // even in the shortened form; only the ten members in GetConvertDictionary use
                // one-letter keys. isShorten is forwarded so the nested card is read with the same
                // key form.
                deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // Each element under M is parsed by the UserMissionInfo helper, with the same
                // isShorten flag.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");                                
            }
            // 通常の解凍処理
            else {

            // ● 変換対象のメンバの処理
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardSelectEvolve.ErrorCode>(d, "ErrorCode");
                // The full-name branch must read the same keys the full-name encode branch writes,
                // e.g. ServicePath rather than P, or a round trip loses the value.
                deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            
            // Returns true regardless of how many expected keys were actually present in d.
            return true;
        }
        
		/// <summary>
		/// Jsonオブジェクトをシリアライズして文字列に変換する
		/// </summary>
		/// <param name="deserializedObject">Distination object.</param>
		public static string EncodeJsonString(Shared.CardSelectEvolve.Response deserializedObject, bool isShorten=true ) {

			// A null response encodes to an empty dictionary, which MiniJSON serializes as an
			// empty object.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
        
		/// <summary>
		/// JSONのDictionaryを返す
		/// </summary>
		/// <param name="deserializedObject">Distination object.</param>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CardSelectEvolve.Response deserializedObject, bool isShorten=true) {

			var jsonObject = new Dictionary<string, object>();

			// A null response gives an empty dictionary rather than an exception.
			if (deserializedObject == null) {
				return jsonObject;
			}
			
            // 圧縮されたJSONの場合の処理
            if(isShorten) {


            // 変換対象のメンバの処理
				jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Reference members (the nested card and the three strings) are left out when
				// null, so their keys are absent rather than present with a null value.
				if(deserializedObject.UserCardInfo != null) {
					jsonObject.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
				}
				if(deserializedObject.ServicePath != null) {
					jsonObject.Add("P", deserializedObject.ServicePath);
				}
				// Numbers are written as invariant-culture strings rather than JSON numbers; a
				// RequestLatency of 1500 becomes "1500" with no group separator in any locale.
				jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// bool.ToString writes "True" or "False" with a capital first letter.
				jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// Enums are written by name via ToString; a value with no named member comes out
				// as its number in digits.
				jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) {
					jsonObject.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null) {
					jsonObject.Add("A", deserializedObject.MessageArg);
				}
				// M is added with no null check on UpdatedMissionInfos, so what a null list turns
				// into is up to EncodeArray.
				jsonObject.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));                
            }
            // 通常の解凍処理
            else {


            // 変換対象のメンバの処理
				jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// This branch writes the same values in the same order as the shortened one; only
				// the key names differ.
				if(deserializedObject.UserCardInfo != null) {
					jsonObject.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
				}
				if(deserializedObject.ServicePath != null) {
					jsonObject.Add("ServicePath", deserializedObject.ServicePath);
				}
				jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null) {
					jsonObject.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null) {
					jsonObject.Add("MessageArg", deserializedObject.MessageArg);
				}
				jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }            
			return jsonObject;
		}

    }
}
