/*
 * Converts Shared.EmptyDeck.Request to and from MiniJSON dictionaries and strings. When isShorten
 * is true, RequestTimeMs, VersionTimeMs, LoginId and SessionId use one-letter keys; otherwise they
 * use full names. The string parse overload deserializes the text and passes the dictionary to the
 * dictionary overload, and EncodeJsonString serializes whatever EncodeJsonObject builds. DeckNo,
 * ProcessTimeMs and IsUserRegistered keep their full names in both forms, which matches their
 * absence from GetConvertDictionary.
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
    public static class JsonDeserializer_Shared_EmptyDeck_Request {
        // サービス名を各必要があるかもしれないので作っておく
        public static string GetServiceName() {
            // Returns the request type's own ServiceName, whereas the response helpers return an
            // empty string.
            return	Shared.EmptyDeck.Request.ServiceName;
        }
        
        
        /// <summary>
        /// プロパティの圧縮に対する辞書を作成
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
            
            // The dictionary holds four pairs, long to short or short to long. Here R and L stand
            // for RequestTimeMs and LoginId, while the response tables use the same letters for
            // other members, so this table fits this request type only.
            Dictionary<string, string> dicString= new Dictionary<string, string>();

			if(isPropertyToShorten) {
				dicString.Add("RequestTimeMs", "R");
				dicString.Add("VersionTimeMs", "V");
				dicString.Add("LoginId", "L");
				// This is the reverse direction, from short key back to full name.
				dicString.Add("SessionId", "S");} else {dicString.Add("R", "RequestTimeMs");
				dicString.Add("V", "VersionTimeMs");
				dicString.Add("L", "LoginId");
				dicString.Add("S", "SessionId");}
						
			return dicString;
		}
        
        
        
        /// <summary>
        /// JSON文字列をデシリアライズしてインスタンスに変換する.
        /// 引数で指定した要求はString型で返される。
        /// </summary>
        /// <param name="jsonString">Json string.</param>
        public static bool ParseJsonObject(string jsonString, out Shared.EmptyDeck.Request deserializedObject, bool isShorten=true ) {
            
            // Text that does not deserialize to a JSON object leaves d null through the as cast.
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A null or empty object returns false, with a default-constructed Request still
            // assigned to the out parameter.
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.EmptyDeck.Request();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// DictionaryからJSONをデシリアライズしてインスタンスに変換する
        /// </summary>
        /// <param name="d">Dictionary.</param>
        public static bool ParseJsonObject(IDictionary d, out Shared.EmptyDeck.Request deserializedObject, bool isShorten=true) {

            // Both branches assign all seven members; how an absent key is filled is left to
            // BaseJsonDeserializer.
            deserializedObject = new Shared.EmptyDeck.Request();

            // 圧縮されたJSONの場合の処理
            if(isShorten) {

            // ● 変換対象のメンバの処理
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                // ProcessTimeMs keeps its full name even here, so a shortened request carries R
                // and ProcessTimeMs side by side.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");                                
            }
            // 通常の解凍処理
            else {

            // ● 変換対象のメンバの処理
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, "DeckNo");
                // The full-name keys read here must match the ones the full-name encode branch
                // writes, or a round trip loses the value.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            
            // Returns true whenever a dictionary was supplied, whatever keys it held.
            return true;
        }
        
		/// <summary>
		/// Jsonオブジェクトをシリアライズして文字列に変換する
		/// </summary>
		/// <param name="deserializedObject">Distination object.</param>
		public static string EncodeJsonString(Shared.EmptyDeck.Request deserializedObject, bool isShorten=true ) {

			// A null request encodes to an empty dictionary and so serializes as an empty object.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
        
		/// <summary>
		/// JSONのDictionaryを返す
		/// </summary>
		/// <param name="deserializedObject">Distination object.</param>
		public static Dictionary<string, object> EncodeJsonObject(Shared.EmptyDeck.Request deserializedObject, bool isShorten=true) {

			var jsonObject = new Dictionary<string, object>();

			// A null request gives an empty dictionary rather than an exception.
			if (deserializedObject == null) {
				return jsonObject;
			}
			
            // 圧縮されたJSONの場合の処理
            if(isShorten) {


            // 変換対象のメンバの処理
				jsonObject.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
				// Numbers are written as invariant-culture strings rather than JSON numbers; for
				// example, a RequestTimeMs of 1500 becomes "1500".
				jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// LoginId and SessionId are left out entirely when null, rather than written with
				// a null value.
				if(deserializedObject.LoginId != null) {
					jsonObject.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null) {
					jsonObject.Add("S", deserializedObject.SessionId);
				}
				// bool.ToString writes "True" or "False".
				jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));                
            }
            // 通常の解凍処理
            else {


            // 変換対象のメンバの処理
				jsonObject.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
				// This branch writes the same values in the same order as the shortened one; only
				// the key names differ.
				jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null) {
					jsonObject.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null) {
					jsonObject.Add("SessionId", deserializedObject.SessionId);
				}
				jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }            
			return jsonObject;
		}

    }
}
