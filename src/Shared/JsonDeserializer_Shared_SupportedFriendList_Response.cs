/*
 * Converts a SupportedFriendList response to and from MiniJSON dictionaries and strings, with
 * short or full keys chosen by isShorten. Parsing a string goes through MiniJSON first and then
 * the dictionary overload. Encoding builds a dictionary with EncodeJsonObject and serializes it
 * with MiniJSON. The ten common response fields use the same single-letter keys as the AddWornCard
 * response, while ErrorCode, SupportedFriendIds and IsUserRegistered keep their names in both
 * forms. SupportedFriendIds is read and written element by element through the SupporterData
 * converter, and UpdatedMissionInfos through the UserMissionInfo converter.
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
    /// SupportedFriendListResponse の JSON解析クラス
    /// </summary>
    public static class JsonDeserializer_Shared_SupportedFriendList_Response
    {
		#region サービス名 取得
		/// <summary>
		/// サービス名を取得 
		/// </summary>
		public static string GetServiceName()
		{
            // Returns an empty string, as the AddWornCard response class does.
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
			// Builds a new dictionary on each call. True maps property to key (ServicePath to P),
			// and false maps the key back (P to ServicePath). These pairs are identical to the
			// AddWornCard response map, so both responses share one short-key scheme.
			Dictionary<string, string> result = new Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				// SupportedFriendIds is not listed, because both branches of ParseJsonObject and
				// EncodeJsonObject use its full name.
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
		public static bool ParseJsonObject(string jsonString, out SupportedFriendList.Response deserializedObject, bool isShorten = true)
        {
			// Any text whose top level is not a JSON object becomes null through the as cast.
			var json = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(json == null || json.Count == 0) {
			    // A false result still hands back a new default Response. An empty object such as
			    // {} also ends here, because its Count is 0.
			    deserializedObject = new SupportedFriendList.Response();
                return false;
            }
            return	ParseJsonObject(json, out deserializedObject, isShorten);
        }
        #endregion
        
		#region JSONデシリアライズ
		/// <summary>
		/// ディクショナリからパラメーターセットを読み込み
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out SupportedFriendList.Response deserializedObject, bool isShorten = true)
        {
            // Creates a new Response on every call and, once given a dictionary, always returns
            // true.
            deserializedObject = new SupportedFriendList.Response();
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<SupportedFriendList.ErrorCode>(d, "ErrorCode");
                // Each element of this list is parsed as a SupporterData object through its own
                // converter, with isShorten carried down so the nested keys match.
                deserializedObject.SupportedFriendIds = BaseJsonDeserializer.ParseArray<SupporterData>(d, "SupportedFriendIds", isShorten, JsonDeserializer_Shared_DataClass_SupporterData.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
                // Mission updates use the letter M here and the key UpdatedMissionInfos in the
                // full branch.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
            } else {                                                               //---------------------------------------------- 長い変数名
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<SupportedFriendList.ErrorCode>(d, "ErrorCode");
                // ErrorCode, SupportedFriendIds and IsUserRegistered are spelled the same in both
                // branches, so only the ten shared response fields differ.
                deserializedObject.SupportedFriendIds = BaseJsonDeserializer.ParseArray<SupporterData>(d, "SupportedFriendIds", isShorten, JsonDeserializer_Shared_DataClass_SupporterData.ParseJsonObject);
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
		public static string EncodeJsonString(SupportedFriendList.Response deserializedObject, bool isShorten = true)
		{
			// Null input serializes to an empty object, because EncodeJsonObject returns an empty
			// dictionary for it.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
        #endregion
        
		#region JSON用ディクショナリエンコーダ
		/// <summary>
		/// Json用ディクショナリ化
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(SupportedFriendList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
            // The early return keeps a null response away from the property reads below and yields
            // an empty dictionary.
            if (deserializedObject == null) return result;
            if(isShorten == true) {//---------------------------------------------- 短い変数名
                // The enum is stored as the text from ToString, which is the member name for a
                // defined value rather than its number.
                result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // The friend list is always added, with no null check, and each SupporterData is
                // encoded by its own converter. What happens for a null list is left to
                // EncodeArray.
                result.Add("SupportedFriendIds", BaseJsonDeserializer.EncodeArray<SupporterData>(deserializedObject.SupportedFriendIds, isShorten, JsonDeserializer_Shared_DataClass_SupporterData.EncodeJsonObject));
                // ServicePath, MessageKey and MessageArg are skipped when null, so readers must
                // allow for those keys being absent.
                if(deserializedObject.ServicePath != null) result.Add("P", deserializedObject.ServicePath); // String
                // Numbers and booleans are invariant-culture strings, so the text does not depend
                // on the machine's culture settings; a ProcessDelayMs of 1000 is written as
                // "1000".
                result.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                result.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                result.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                result.Add("B", deserializedObject.BaseErrorCode.ToString());
                if(deserializedObject.MessageKey != null) result.Add("K", deserializedObject.MessageKey); // String
                if(deserializedObject.MessageArg != null) result.Add("A", deserializedObject.MessageArg); // String
                result.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // IsUserRegistered keeps its full name in both branches and is written as True or
                // False.
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            } else {                                                               //---------------------------------------------- 長い変数名
                result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                result.Add("SupportedFriendIds", BaseJsonDeserializer.EncodeArray<SupporterData>(deserializedObject.SupportedFriendIds, isShorten, JsonDeserializer_Shared_DataClass_SupporterData.EncodeJsonObject));
                // The full-key branch adds the same values in the same order, and only the ten
                // shared response fields use their long names.
                if(deserializedObject.ServicePath != null) result.Add("ServicePath", deserializedObject.ServicePath); // String
                result.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                result.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                result.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if(deserializedObject.MessageKey != null) result.Add("MessageKey", deserializedObject.MessageKey); // String
                if(deserializedObject.MessageArg != null) result.Add("MessageArg", deserializedObject.MessageArg); // String
                result.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
			return result;
		}
        #endregion
    }
}
