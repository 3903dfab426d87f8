/*
 * Converts an AddWornCard request to and from MiniJSON dictionaries and strings, using either
 * short or full JSON keys. The string parser deserializes the text with MiniJSON and passes a
 * non-empty object to the dictionary parser. EncodeJsonString serializes the dictionary that
 * EncodeJsonObject builds. Every method takes the same isShorten flag. Only four properties change
 * key between the two forms: RequestTimeMs, VersionTimeMs, LoginId and SessionId become R, V, L
 * and S, matching GetConvertDictionary. ItemNumber, EggSlot, ProcessTimeMs and IsUserRegistered
 * keep their full names in both forms.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared
{
    /// <summary>
    /// AddWornCardRequest の JSON解析クラス
    /// </summary>
    public static class JsonDeserializer_Shared_AddWornCard_Request 
    {
		#region サービス名 取得
		/// <summary>
		/// サービス名を取得 
		/// </summary>
		public static string GetServiceName()
		{
            // The request reports the ServiceName defined on AddWornCard.Request, while the two
            // response classes return an empty string.
            return AddWornCard.Request.ServiceName;
		}
		#endregion
        
		#region 変更Key一覧取得
		/// <summary>
		/// 変更されたKey一覧を取得する。
		/// isPropertyToShorten: true/変数名 から jsonキー名　　false/jsonキー名 から 変数名
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Builds a fresh dictionary on every call, so callers may change it without affecting
			// later calls. With true it maps property name to JSON key, for example LoginId to L.
			// With false the same four pairs are reversed, so L maps back to LoginId.
			Dictionary<string, string> result = new Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				// Only these four properties are shortened. ItemNumber, EggSlot, ProcessTimeMs and
				// IsUserRegistered are absent because ParseJsonObject and EncodeJsonObject use
				// their full names in both modes, so this list must stay in step with the short
				// keys used there.
				result.Add("RequestTimeMs", "R");
				result.Add("VersionTimeMs", "V");
				result.Add("LoginId", "L");
				result.Add("SessionId", "S");
			} else {
				result.Add("R", "RequestTimeMs");
				result.Add("V", "VersionTimeMs");
				result.Add("L", "LoginId");
				result.Add("S", "SessionId");
			}
			return result;
		}
		#endregion
        
        #region JSON文字列デシリアライズ
		/// <summary>
		/// JSON文字列からパラメーターセットを読み込み
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out AddWornCard.Request deserializedObject, bool isShorten = true)
        {
			// The as cast yields null when the JSON top level is not an object, for example an
			// array such as [1,2], and that case takes the failure branch below.
			var json = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(json == null || json.Count == 0) {
			    // The out parameter still receives a new default Request, so a false result never
			    // leaves the caller holding null. An input of {} also lands here, since its Count
			    // is 0.
			    deserializedObject = new AddWornCard.Request();
                return false;
            }
            // isShorten is passed through unchanged, so the string and dictionary overloads read
            // the same key set.
            return	ParseJsonObject(json, out deserializedObject, isShorten);
        }
        #endregion
        
		#region JSONデシリアライズ
		/// <summary>
		/// ディクショナリからパラメーターセットを読み込み
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out AddWornCard.Request deserializedObject, bool isShorten = true)
        {
            // Always assigns a new Request and returns true, whatever keys the dictionary holds.
            // What happens for an absent or mistyped key is decided inside BaseJsonDeserializer.
            deserializedObject = new AddWornCard.Request();
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
                deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<Int32>(d, "EggSlot");
                // R, V, L and S are the short forms of the four renamed properties. ItemNumber,
                // EggSlot, ProcessTimeMs and IsUserRegistered are read with identical keys in both
                // branches.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            } else {                                                               //---------------------------------------------- 長い変数名
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
                deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<Int32>(d, "EggSlot");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
			return true;
        }
        #endregion
        
        #region JSON用文字列エンコーダ
		/// <summary>
		/// Json用文字列化
		/// </summary>
		public static string EncodeJsonString(AddWornCard.Request deserializedObject, bool isShorten = true)
		{
			// Serializes whatever EncodeJsonObject returns, so a null request becomes an empty
			// JSON object.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
        #endregion
        
		#region JSON用ディクショナリエンコーダ
		/// <summary>
		/// Json用ディクショナリ化
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(AddWornCard.Request deserializedObject, bool isShorten = true)
		{
			// Keys go in through Dictionary.Add, which throws on a repeated key, so each key may
			// appear only once per branch.
			Dictionary<string, object> result = new Dictionary<string, object>();
            // A null request yields an empty dictionary instead of a NullReferenceException on the
            // property reads below.
            if (deserializedObject == null) return result;
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                // Numbers are stored as strings formatted with the invariant culture, so a
                // RequestTimeMs of 1500 is written as "1500" whatever the machine's culture
                // settings.
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
                result.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as JSON null, so the key is simply
                // absent from the output.
                if(deserializedObject.LoginId != null) result.Add("L", deserializedObject.LoginId); // String
                if(deserializedObject.SessionId != null) result.Add("S", deserializedObject.SessionId); // String
                // Boolean.ToString produces True or False with a capital first letter, and that
                // text is what goes into the JSON.
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            } else {                                                               //---------------------------------------------- 長い変数名
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
                result.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.LoginId != null) result.Add("LoginId", deserializedObject.LoginId); // String
                if(deserializedObject.SessionId != null) result.Add("SessionId", deserializedObject.SessionId); // String
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
			return result;
		}
        #endregion
    }
}
