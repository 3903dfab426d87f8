/*
 * Converts the response of the auction gacha check call between JSON and a
 * Shared.CheckAuctionGacha.Response object, in both directions. On the way in, MiniJSON turns the
 * text into a dictionary and BaseJsonDeserializer helpers read each field. On the way out,
 * EncodeJsonObject builds a dictionary and MiniJSON.Json.Serialize turns it into text. One flag,
 * isShorten, picks the key set: when true, the ten common fields listed in GetConvertDictionary
 * use one-letter keys, while the API-specific fields keep their full names. Nested data objects
 * and mission entries go to their own converters with the same flag, so the whole tree uses one
 * key style.
 */
namespace Shared
{
	
	using System.Collections.Generic;
	
	using System;
	using System.Linq;
	using System.Collections;
	
	
	// JSON デシリアライザ
	
	/// <summary>
	/// \~japanese
	/// オークションガチャ解析 API の Response JSON をデシリアライズするクラス
	///
	/// \~english
	/// A class that deserialize the Response JSON of the API `CheckAuctionGacha`
	/// </summary>
	public static class JsonDeserializer_Shared_CheckAuctionGacha_Response
	{
		    /// <summary>
		    /// \~japanese
		    /// このAPIのサービス名を返します
		    ///
		    /// \~english
		    /// Returns the name of this API service
		    /// </summary>
		    public static string GetServiceName()
		    {
				// Yields an empty string in every case, so code that keys on the service name gets
				// no name from this converter.
				return string.Empty;
			}
		
		#region フィールド名の短縮形-元の名称の変換ディクショナリ
		
		    /// <summary>
		    /// \~japanese
		    /// JSON 文字列を JSON フィールド名への変換ディクショナリを返します
		    /// 短縮形から元の名称の逆引きができます
		    ///
		    /// \~english
		    /// Returns the conversion rule dictionary of JSON string to JSON field name.
		    /// You can revese lookup from the shotened JSON string
		    /// </summary>
		    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		    {
				// A new dictionary is built on each call, so a caller may change the result
				// without affecting later calls.
				var convertDict = new Dictionary<string, string>();
				
				// True maps full property names to short keys (ServicePath to P); false gives the
				// reverse map (P to ServicePath), for decoding shortened keys. Only the ten common
				// fields are covered; ErrorCode, AuctionGachaData and the other API-specific keys
				// have no entry because they are never shortened.
				if(isPropertyToShorten)
				{
					// Dictionary.Add throws on a repeated key, so a new entry needs a full name
					// and a one-letter key not already used in this map, and both branches must
					// stay exact mirrors of each other.
					convertDict.Add("ServicePath", "P");
					convertDict.Add("RequestLatency", "L");
					convertDict.Add("ProcessDelayMs", "D");
					convertDict.Add("ProcessTimeMs", "T");
					convertDict.Add("ResponseTimeMs", "R");
					convertDict.Add("NeedUpdateAsset", "U");
					convertDict.Add("BaseErrorCode", "B");
					convertDict.Add("MessageKey", "K");
					convertDict.Add("MessageArg", "A");
					convertDict.Add("UpdatedMissionInfos", "M");
				}
				else
				{
					convertDict.Add("P", "ServicePath");
					convertDict.Add("L", "RequestLatency");
					convertDict.Add("D", "ProcessDelayMs");
					convertDict.Add("T", "ProcessTimeMs");
					convertDict.Add("R", "ResponseTimeMs");
					convertDict.Add("U", "NeedUpdateAsset");
					convertDict.Add("B", "BaseErrorCode");
					convertDict.Add("K", "MessageKey");
					convertDict.Add("A", "MessageArg");
					convertDict.Add("M", "UpdatedMissionInfos");
				}
				
				return convertDict;
			}
		
		#endregion フィールド名の短縮形-元の名称の変換ディクショナリ
		
		#region JSONデシリアライザ部
		
		    /// <summary>
		    /// \~japanese
		    /// JSON 文字列を解析して Response オブジェクトにデシリアライズします
		    ///
		    /// \~english
		    /// Parses JSON string and deserializes to Response object
		    /// </summary>
		    public static bool ParseJsonObject(string jsonString, out Shared.CheckAuctionGacha.Response deserializedObject, bool isShorten = true)
		    {
		        // MiniJSON yields an IDictionary for a JSON object; a top-level array or scalar
		        // fails the cast and leaves obj null.
		        var obj = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
				
				// Null or empty input ends here: for "{}" the count is 0, so the caller gets false
				// together with a fresh default Response rather than null.
				if(obj == null || obj.Count == 0)
				{
					deserializedObject = new Shared.CheckAuctionGacha.Response();
					return false;
				}
				
				// The dictionary overload always returns true, so a true result only means a
				// non-empty object was found, not that any expected key was present.
				return ParseJsonObject(obj, out deserializedObject, isShorten);
			}
			
		    /// <summary>
		    /// \~japanese
		    /// JSON オブジェクトを解析して Response オブジェクトにデシリアライズします
		    ///
		    /// \~english
		    /// Parses JSON object and deserializes to Response object
		    /// </summary>
			public static bool ParseJsonObject(IDictionary d, out Shared.CheckAuctionGacha.Response deserializedObject, bool isShorten = true)
		    {
				// Assigned before any field is read, so the out parameter is always a usable
				// object even when the body below reads nothing useful.
				deserializedObject = new Shared.CheckAuctionGacha.Response();
				
				// The branches differ only in the keys for the common fields. A payload written
				// with one flag value must be read with the same value, or those fields are looked
				// up under the wrong names.
				if(isShorten)
				{
					// API-specific fields use their full names in both branches. Nested objects go
					// to their own ParseJsonObject with the same isShorten, so their keys follow
					// the same style.
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheckAuctionGacha.ErrorCode>(d, "ErrorCode");
					deserializedObject.AuctionGachaData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaData>(d, "AuctionGachaData", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject);
					deserializedObject.AuctionGachaProgressData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>(d, "AuctionGachaProgressData", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject);
					deserializedObject.PurchasedCubeCount = BaseJsonDeserializer.ParseValue<int>(d, "PurchasedCubeCount");
					deserializedObject.MileageCubeCount = BaseJsonDeserializer.ParseValue<int>(d, "MileageCubeCount");
					deserializedObject.Cost1Price = BaseJsonDeserializer.ParseValue<int>(d, "Cost1Price");
					// From here the common fields use the one-letter keys that
					// GetConvertDictionary(true) lists; for example, ServicePath is read from "P".
					deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
					deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
					deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
					deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
					deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
					deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
					deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
					deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
					// Each array element is parsed by the mission info converter, again with
					// isShorten passed through.
					deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
					// IsUserRegistered is not in the convert map, so it keeps its full name even
					// in the shortened form.
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
				}
				else
				{
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheckAuctionGacha.ErrorCode>(d, "ErrorCode");
					deserializedObject.AuctionGachaData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaData>(d, "AuctionGachaData", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject);
					deserializedObject.AuctionGachaProgressData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>(d, "AuctionGachaProgressData", isShorten, JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject);
					deserializedObject.PurchasedCubeCount = BaseJsonDeserializer.ParseValue<int>(d, "PurchasedCubeCount");
					deserializedObject.MileageCubeCount = BaseJsonDeserializer.ParseValue<int>(d, "MileageCubeCount");
					deserializedObject.Cost1Price = BaseJsonDeserializer.ParseValue<int>(d, "Cost1Price");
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
				
				return true;
		    }
			
		    /// <summary>
		    /// \~japanese
		    /// Response オブジェクトを解析して JSON 文字列にシリアライズします
		    ///
		    /// \~english
		    /// Parses the Response object and serializes to JSON String
		    /// </summary>
			public static string EncodeJsonString(Shared.CheckAuctionGacha.Response deserializedObject, bool isShorten = true)
			{
				// Serializes whatever EncodeJsonObject builds, so a null Response becomes an empty
				// JSON object, "{}".
				return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
			}

		    /// <summary>
		    /// \~japanese
		    /// Response オブジェクトを解析して JSON オブジェクトにシリアライズします
		    ///
		    /// \~english
		    /// Parses the Response object and serializes to JSON object
		    /// </summary>
		   	public static Dictionary<string, object> EncodeJsonObject(Shared.CheckAuctionGacha.Response deserializedObject, bool isShorten = true)
		    {
		        var item = new Dictionary<string, object>();

				// A null Response yields an empty dictionary instead of throwing; ParseJsonObject
				// treats that empty output as a failed parse.
				if(deserializedObject == null)
				{
					return item;
				}
				
				
				// Keys written here must match the keys ParseJsonObject reads for the same flag,
				// or a round trip loses the field.
				if(isShorten)
				{
					// Enums are written as their names via ToString, not as numbers.
					item.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
		            // Null nested objects are left out entirely rather than written as JSON null.
		            if(deserializedObject.AuctionGachaData != null)
		            {
		                item.Add("AuctionGachaData", JsonDeserializer_Shared_DataClass_AuctionGachaData.EncodeJsonObject(deserializedObject.AuctionGachaData, isShorten));
					}
		            if(deserializedObject.AuctionGachaProgressData != null)
		            {
		                item.Add("AuctionGachaProgressData", JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject(deserializedObject.AuctionGachaProgressData, isShorten));
					}
					// Numbers are stored as strings formatted with the invariant culture, so a
					// count of 1500 becomes the JSON string "1500" whatever the machine's locale.
					item.Add("PurchasedCubeCount", deserializedObject.PurchasedCubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("MileageCubeCount", deserializedObject.MileageCubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("Cost1Price", deserializedObject.Cost1Price.ToString(System.Globalization.CultureInfo.InvariantCulture));
		            // Null strings are skipped, so the key is absent from the output rather than
		            // present with a null value.
		            if(deserializedObject.ServicePath != null)
		            {
		                item.Add("P", deserializedObject.ServicePath);
					}
					// The long timing values follow the same invariant string formatting under
					// their one-letter keys.
					item.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					// Booleans are written as the strings "True" or "False", not as JSON true or
					// false.
					item.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("B", deserializedObject.BaseErrorCode.ToString());
		            if(deserializedObject.MessageKey != null)
		            {
		                item.Add("K", deserializedObject.MessageKey);
					}
		            if(deserializedObject.MessageArg != null)
		            {
		                item.Add("A", deserializedObject.MessageArg);
					}
		            // Unlike the other reference fields, the mission list key is added without a
		            // null check; what appears for a null list depends on EncodeArray.
		            item.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					item.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				else
				{
					// The full-name branch writes the same values with the same null checks; only
					// the keys of the common fields differ.
					item.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
		            if(deserializedObject.AuctionGachaData != null)
		            {
		                item.Add("AuctionGachaData", JsonDeserializer_Shared_DataClass_AuctionGachaData.EncodeJsonObject(deserializedObject.AuctionGachaData, isShorten));
					}
		            if(deserializedObject.AuctionGachaProgressData != null)
		            {
		                item.Add("AuctionGachaProgressData", JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject(deserializedObject.AuctionGachaProgressData, isShorten));
					}
					item.Add("PurchasedCubeCount", deserializedObject.PurchasedCubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("MileageCubeCount", deserializedObject.MileageCubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("Cost1Price", deserializedObject.Cost1Price.ToString(System.Globalization.CultureInfo.InvariantCulture));
		            if(deserializedObject.ServicePath != null)
		            {
		                item.Add("ServicePath", deserializedObject.ServicePath);
					}
					item.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
		            if(deserializedObject.MessageKey != null)
		            {
		                item.Add("MessageKey", deserializedObject.MessageKey);
					}
		            if(deserializedObject.MessageArg != null)
		            {
		                item.Add("MessageArg", deserializedObject.MessageArg);
					}
		            item.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					item.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}


				return item;
			}

		#endregion JSONデシリアライザ部
	}
}
