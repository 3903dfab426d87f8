/*
 * Converts an AddWornCard response to and from MiniJSON dictionaries and strings, in a short-key
 * or full-key form chosen by isShorten. The string parser deserializes with MiniJSON and passes a
 * non-empty object to the dictionary parser. EncodeJsonString serializes what EncodeJsonObject
 * builds. In the short form, the ten common response fields (ServicePath, the timings, the flags,
 * BaseErrorCode and the message fields) get one-letter keys as GetConvertDictionary lists, while
 * ErrorCode, ItemNumber, Stack, EggData, Fp and IsUserRegistered keep their names. Nested EggData
 * and UserMissionInfo values go through their own JsonDeserializer classes with the same isShorten
 * flag.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
    /// <summary>
    /// AddWornCardResponse の JSON解析クラス
    /// </summary>
    public static class JsonDeserializer_Shared_AddWornCard_Response
    {
		#region サービス名 取得
		/// <summary>
		/// サービス名を取得 
		/// </summary>
		public static string GetServiceName()
		{
            // This class supplies no service name: it returns an empty string, whereas the request
            // class returns AddWornCard.Request.ServiceName.
            return "";
		}
		#endregion
        
		#region 変更Key一覧取得
		/// <summary>
		/// 変更されたKey一覧を取得する。
		/// isPropertyToShorten: true/変数名 から jsonキー名　　false/jsonキー名 から 変数名
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Returns a new dictionary on each call. The letters overlap with the request's: here
			// R means ResponseTimeMs and L means RequestLatency, while in the AddWornCard request
			// R is RequestTimeMs and L is LoginId. A key map must therefore come from the class
			// for the message being handled.
			Dictionary<string, string> result = new Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				// Only these ten properties are renamed. The reverse branch below must hold the
				// same pairs swapped, and both must match the keys used in ParseJsonObject and
				// EncodeJsonObject.
				result.Add("ServicePath", "P");
				result.Add("RequestLatency", "L");
				result.Add("ProcessDelayMs", "D");
				result.Add("ProcessTimeMs", "T");
				result.Add("ResponseTimeMs", "R");
				result.Add("NeedUpdateAsset", "U");
				result.Add("BaseErrorCode", "B");
				result.Add("MessageKey", "K");
				result.Add("MessageArg", "A");
				result.Add("UpdatedMissionInfos", "M");
			} else {
				result.Add("P", "ServicePath");
				result.Add("L", "RequestLatency");
				result.Add("D", "ProcessDelayMs");
				result.Add("T", "ProcessTimeMs");
				result.Add("R", "ResponseTimeMs");
				result.Add("U", "NeedUpdateAsset");
				result.Add("B", "BaseErrorCode");
				result.Add("K", "MessageKey");
				result.Add("A", "MessageArg");
				result.Add("M", "UpdatedMissionInfos");
			}
			return result;
		}
		#endregion
        
        #region JSON文字列デシリアライズ
		/// <summary>
		/// JSON文字列からパラメーターセットを読み込み
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out AddWornCard.Response deserializedObject, bool isShorten = true)
        {
			// A null from the as cast covers any top level that is not a JSON object. That case
			// and an empty object both return false below.
			var json = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(json == null || json.Count == 0) {
			    // Even on failure the caller receives a new default Response rather than null.
			    deserializedObject = new AddWornCard.Response();
                return false;
            }
            return	ParseJsonObject(json, out deserializedObject, isShorten);
        }
        #endregion
        
		#region JSONデシリアライズ
		/// <summary>
		/// ディクショナリからパラメーターセットを読み込み
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out AddWornCard.Response deserializedObject, bool isShorten = true)
        {
            // Once given a dictionary this overload always returns true with a fresh Response. How
            // missing or mistyped keys are handled is left to BaseJsonDeserializer.
            deserializedObject = new AddWornCard.Response();
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                // ErrorCode, ItemNumber, Stack, EggData and Fp read with full names in both
                // branches. Only the fields from ServicePath to UpdatedMissionInfos switch to
                // single letters.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<AddWornCard.ErrorCode>(d, "ErrorCode");
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
                deserializedObject.Stack = BaseJsonDeserializer.ParseValue<Int32>(d, "Stack");
                // isShorten is handed to the nested parser, so the EggData object's own keys are
                // read in the same form as this object's.
                deserializedObject.EggData = BaseJsonDeserializer.ParseClass<EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // Each element of the M array is parsed by the UserMissionInfo converter, again
                // with the same isShorten value.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            } else {                                                               //---------------------------------------------- 長い変数名
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<AddWornCard.ErrorCode>(d, "ErrorCode");
                deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
                deserializedObject.Stack = BaseJsonDeserializer.ParseValue<Int32>(d, "Stack");
                // The nested calls here match the short branch; only the keys of the ten renamed
                // fields differ between the branches.
                deserializedObject.EggData = BaseJsonDeserializer.ParseClass<EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            }
			return true;
        }
        #endregion
        
        #region JSON用文字列エンコーダ
		/// <summary>
		/// Json用文字列化
		/// </summary>
		public static string EncodeJsonString(AddWornCard.Response deserializedObject, bool isShorten = true)
		{
			// A null response gives an empty dictionary from EncodeJsonObject and therefore an
			// empty JSON object.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
        #endregion
        
		#region JSON用ディクショナリエンコーダ
		/// <summary>
		/// Json用ディクショナリ化
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(AddWornCard.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
            // Returning early keeps a null response from reaching the property reads below.
            if (deserializedObject == null) return result;
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                // Enums are written with ToString, which gives the member name for a defined
                // value, so renaming an enum member changes the JSON text.
                result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("Stack", deserializedObject.Stack.ToString(CultureInfo.InvariantCulture));
                // A null EggData leaves the key out. Otherwise the dictionary from the EggData
                // encoder is stored as a nested object.
                if(deserializedObject.EggData != null) result.Add("EggData", JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
                result.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.ServicePath != null) result.Add("P", deserializedObject.ServicePath); // String
                // Numbers and booleans become invariant-culture strings; for example, a
                // RequestLatency of 42 becomes "42" and a NeedUpdateAsset of true becomes "True".
                result.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                result.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                result.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                result.Add("B", deserializedObject.BaseErrorCode.ToString());
                // Null message strings are omitted rather than written as JSON null.
                if(deserializedObject.MessageKey != null) result.Add("K", deserializedObject.MessageKey); // String
                if(deserializedObject.MessageArg != null) result.Add("A", deserializedObject.MessageArg); // String
                // Unlike the strings and EggData, the M key is always added with no null check;
                // what EncodeArray returns for a null list is decided inside EncodeArray.
                result.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            } else {                                                               //---------------------------------------------- 長い変数名
                result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                result.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
                result.Add("Stack", deserializedObject.Stack.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.EggData != null) result.Add("EggData", JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
                result.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.ServicePath != null) result.Add("ServicePath", deserializedObject.ServicePath); // String
                result.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                result.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if(deserializedObject.MessageKey != null) result.Add("MessageKey", deserializedObject.MessageKey); // String
                if(deserializedObject.MessageArg != null) result.Add("MessageArg", deserializedObject.MessageArg); // String
                // The full-key branch writes the same values under their property names, and the
                // nested encoders receive the same isShorten value.
                result.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
			return result;
		}
        #endregion
    }
}
