/*
 * Converts the request of the auction gacha purchase call between JSON and a
 * Shared.PurchaseAuctionGacha.Request object. Parsing runs through MiniJSON into a dictionary and
 * then through BaseJsonDeserializer field by field. Encoding builds a dictionary of strings for
 * MiniJSON.Json.Serialize. The isShorten flag swaps four fields (RequestTimeMs, VersionTimeMs,
 * LoginId and SessionId) to one-letter keys, while the purchase parameters and ProcessTimeMs keep
 * their full names in both forms.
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
	/// オークションガチャ購入 API の Request JSON をデシリアライズするクラス
	///
	/// \~english
	/// A class that deserialize the Request JSON of the API `PurchaseAuctionGacha`
	/// </summary>
	public static class JsonDeserializer_Shared_PurchaseAuctionGacha_Request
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
				// Reads the name from the Request type's ServiceName member rather than holding
				// its own copy.
				return Shared.PurchaseAuctionGacha.Request.ServiceName;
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
				var convertDict = new Dictionary<string, string>();
				
				// True maps full names to short keys, and false maps short keys back. This map
				// belongs to the request alone, so "L" means LoginId here while the response map
				// uses "L" for RequestLatency.
				if(isPropertyToShorten)
				{
					// ProcessTimeMs has no entry, which matches the parser and encoder: both
					// always use its full name.
					convertDict.Add("RequestTimeMs", "R");
					convertDict.Add("VersionTimeMs", "V");
					convertDict.Add("LoginId", "L");
					convertDict.Add("SessionId", "S");
				}
				else
				{
					convertDict.Add("R", "RequestTimeMs");
					convertDict.Add("V", "VersionTimeMs");
					convertDict.Add("L", "LoginId");
					convertDict.Add("S", "SessionId");
				}
				
				return convertDict;
			}
		
		#endregion フィールド名の短縮形-元の名称の変換ディクショナリ
		
		#region JSONデシリアライザ部
		
		    /// <summary>
		    /// \~japanese
		    /// JSON 文字列を解析して Request オブジェクトにデシリアライズします
		    ///
		    /// \~english
		    /// Parses JSON string and deserializes to Request object
		    /// </summary>
		    public static bool ParseJsonObject(string jsonString, out Shared.PurchaseAuctionGacha.Request deserializedObject, bool isShorten = true)
		    {
		        // A top-level JSON array or scalar fails the cast and leaves obj null.
		        var obj = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
				
				// Empty or non-object input returns false with a default Request, so the out value
				// is never null.
				if(obj == null || obj.Count == 0)
				{
					deserializedObject = new Shared.PurchaseAuctionGacha.Request();
					return false;
				}
				
				// The dictionary overload always returns true once it is reached.
				return ParseJsonObject(obj, out deserializedObject, isShorten);
			}
			
		    /// <summary>
		    /// \~japanese
		    /// JSON オブジェクトを解析して Request オブジェクトにデシリアライズします
		    ///
		    /// \~english
		    /// Parses JSON object and deserializes to Request object
		    /// </summary>
			public static bool ParseJsonObject(IDictionary d, out Shared.PurchaseAuctionGacha.Request deserializedObject, bool isShorten = true)
		    {
				// Created first so the out parameter is assigned before any field is read.
				deserializedObject = new Shared.PurchaseAuctionGacha.Request();
				
				// Only the four fields in GetConvertDictionary differ between branches; for
				// example, RequestTimeMs comes from "R" here and from "RequestTimeMs" below.
				// Reading with the wrong flag looks up the wrong keys for exactly those four.
				if(isShorten)
				{
					deserializedObject.AuctionGachaId = BaseJsonDeserializer.ParseValue<int>(d, "AuctionGachaId");
					deserializedObject.RoundCount = BaseJsonDeserializer.ParseValue<int>(d, "RoundCount");
					deserializedObject.CubeCount = BaseJsonDeserializer.ParseValue<int>(d, "CubeCount");
					deserializedObject.IsMileageUsing = BaseJsonDeserializer.ParseValue<bool>(d, "IsMileageUsing");
					deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
					// ProcessTimeMs keeps its full name even in the shortened form, unlike the
					// response converter, which reads its ProcessTimeMs from "T".
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
					deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
					deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
					deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
				}
				else
				{
					deserializedObject.AuctionGachaId = BaseJsonDeserializer.ParseValue<int>(d, "AuctionGachaId");
					deserializedObject.RoundCount = BaseJsonDeserializer.ParseValue<int>(d, "RoundCount");
					deserializedObject.CubeCount = BaseJsonDeserializer.ParseValue<int>(d, "CubeCount");
					deserializedObject.IsMileageUsing = BaseJsonDeserializer.ParseValue<bool>(d, "IsMileageUsing");
					deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
					deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
					deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
					deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
				}
				
				return true;
		    }
			
		    /// <summary>
		    /// \~japanese
		    /// Request オブジェクトを解析して JSON 文字列にシリアライズします
		    ///
		    /// \~english
		    /// Parses the Request object and serializes to JSON String
		    /// </summary>
			public static string EncodeJsonString(Shared.PurchaseAuctionGacha.Request deserializedObject, bool isShorten = true)
			{
				return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
			}

		    /// <summary>
		    /// \~japanese
		    /// Request オブジェクトを解析して JSON オブジェクトにシリアライズします
		    ///
		    /// \~english
		    /// Parses the Request object and serializes to JSON object
		    /// </summary>
		   	public static Dictionary<string, object> EncodeJsonObject(Shared.PurchaseAuctionGacha.Request deserializedObject, bool isShorten = true)
		    {
		        var item = new Dictionary<string, object>();

				// A null Request produces an empty dictionary, which serializes to "{}" and which
				// ParseJsonObject would then reject with false.
				if(deserializedObject == null)
				{
					return item;
				}
				
				
				if(isShorten)
				{
					// Numbers and booleans are written as invariant-culture strings; for example,
					// RoundCount 3 becomes "3" and an IsMileageUsing of true becomes "True".
					item.Add("AuctionGachaId", deserializedObject.AuctionGachaId.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("RoundCount", deserializedObject.RoundCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("CubeCount", deserializedObject.CubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("IsMileageUsing", deserializedObject.IsMileageUsing.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
		            // Null identifiers are left out, so the key is absent instead of holding null.
		            if(deserializedObject.LoginId != null)
		            {
		                item.Add("L", deserializedObject.LoginId);
					}
		            if(deserializedObject.SessionId != null)
		            {
		                item.Add("S", deserializedObject.SessionId);
					}
					item.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				else
				{
					// Same values and null checks as the shortened branch; only the four mapped
					// keys change.
					item.Add("AuctionGachaId", deserializedObject.AuctionGachaId.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("RoundCount", deserializedObject.RoundCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("CubeCount", deserializedObject.CubeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("IsMileageUsing", deserializedObject.IsMileageUsing.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
					item.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
		            if(deserializedObject.LoginId != null)
		            {
		                item.Add("LoginId", deserializedObject.LoginId);
					}
		            if(deserializedObject.SessionId != null)
		            {
		                item.Add("SessionId", deserializedObject.SessionId);
					}
					item.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}


				return item;
			}

		#endregion JSONデシリアライザ部
	}
}
