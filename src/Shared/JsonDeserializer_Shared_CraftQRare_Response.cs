/*
 * Converts the crafting response object to and from JSON dictionaries via MiniJSON and
 * BaseJsonDeserializer, in either a compact form or a full-name form chosen by a flag. The string
 * overload of ParseJsonObject deserializes the text and passes the dictionary to the dictionary
 * overload. That overload reads every field through BaseJsonDeserializer. EncodeJsonObject does
 * the reverse, and EncodeJsonString serializes its result. Ten fields switch between a one-letter
 * key and a full name, and GetConvertDictionary lists exactly those pairs. The rest keep their
 * full names in both forms.
 */
namespace Shared {

	public static class JsonDeserializer_Shared_CraftQRare_Response
	{
		//サービス名
		//レスポンスはJSONの中に含まれないため、取得したものでフィルタする必要がある
		public static string GetServiceName()
		{
			return string.Empty;
		}

		//DictionaryのKeyとValueを入れ替える変換処理を記載
		public static global::System.Collections.Generic.Dictionary<string,string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			// A new dictionary is built on every call, so a caller may change the result without
			// affecting later calls. Add would throw on a repeated key, so each key must appear
			// once per branch.
			global::System.Collections.Generic.Dictionary<string,string> result = new global::System.Collections.Generic.Dictionary<string,string>();
			if( isPropertyToShorten ){
				result.Add( "ServicePath", "P" );
				result.Add( "RequestLatency", "L" );
				result.Add( "ProcessDelayMs", "D" );
				result.Add( "ProcessTimeMs", "T" );
				result.Add( "ResponseTimeMs", "R" );
				result.Add( "NeedUpdateAsset", "U" );
				result.Add( "BaseErrorCode", "B" );
				result.Add( "MessageKey", "K" );
				result.Add( "MessageArg", "A" );
				result.Add( "UpdatedMissionInfos", "M" );
			}
			else{
				result.Add( "P", "ServicePath" );
				result.Add( "L", "RequestLatency" );
				result.Add( "D", "ProcessDelayMs" );
				result.Add( "T", "ProcessTimeMs" );
				result.Add( "R", "ResponseTimeMs" );
				result.Add( "U", "NeedUpdateAsset" );
				result.Add( "B", "BaseErrorCode" );
				result.Add( "K", "MessageKey" );
				result.Add( "A", "MessageArg" );
				result.Add( "M", "UpdatedMissionInfos" );
			}
			return result;
		}
		
		//Jsonをクラス構造化
		public static bool ParseJsonObject( string jsonString, out global::Shared.CraftQRare.Response deserializedObject, bool isShorten = true )
		{
			global::System.Collections.IDictionary d = global::MiniJSON.Json.Deserialize( jsonString ) as global::System.Collections.IDictionary;
			if( d == null || d.Count == 0 ){
				deserializedObject = new global::Shared.CraftQRare.Response();
				return false;
			}
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}

		//Jsonをクラス構造化
		public static bool ParseJsonObject( global::System.Collections.IDictionary d, out global::Shared.CraftQRare.Response deserializedObject, bool isShorten = true )
		{
			deserializedObject = new global::Shared.CraftQRare.Response();

			// The flag must match the one used when encoding. Otherwise every one-letter field is
			// looked up under the wrong key, while full-name fields such as Money and ErrorCode
			// still load.
			if( isShorten ){
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< global::Shared.CraftQRare.ErrorCode >( d, "ErrorCode" );
				// The same isShorten value is passed to the nested parser, so the nested object's
				// key style follows the outer one.
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass< Shared.DataClass.UserRewardInfo >( d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject );
				deserializedObject.RemoveCardSlot = BaseJsonDeserializer.ParseArray<int>( d, "RemoveCardSlot" );
				deserializedObject.Money = BaseJsonDeserializer.ParseValue< long >( d, "Money" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< string >( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< long >( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< long >( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< bool >( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< global::Shared.BaseSocketItem.BaseErrorCode >( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< string >( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< string >( d, "A" );
				// Each mission entry is parsed by the UserMissionInfo parser with the same flag.
				// The array lives under "M" in compact form and "UpdatedMissionInfos" otherwise.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< bool >( d, "IsUserRegistered" );
			}
			else{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< global::Shared.CraftQRare.ErrorCode >( d, "ErrorCode" );
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass< Shared.DataClass.UserRewardInfo >( d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject );
				deserializedObject.RemoveCardSlot = BaseJsonDeserializer.ParseArray<int>( d, "RemoveCardSlot" );
				deserializedObject.Money = BaseJsonDeserializer.ParseValue< long >( d, "Money" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< string >( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< long >( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< long >( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< bool >( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< global::Shared.BaseSocketItem.BaseErrorCode >( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< string >( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< string >( d, "MessageArg" );
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< bool >( d, "IsUserRegistered" );
			}

			return true;
		}
		

		//クラスをJson化
		public static string EncodeJsonString( global::Shared.CraftQRare.Response deserializedObject, bool isShorten = true )
		{
			return global::MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		//クラスをJson化
		public static global::System.Collections.Generic.Dictionary<string,object> EncodeJsonObject( global::Shared.CraftQRare.Response deserializedObject, bool isShorten = true )
		{
			global::System.Collections.Generic.Dictionary<string,object> d = new global::System.Collections.Generic.Dictionary<string,object>();

			if( deserializedObject != null ){
				if( isShorten ){
					// Enum values are written as their names via ToString, not as numbers.
					d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
					// UserRewardInfo is left out entirely when null, so after a round trip its
					// value depends on what ParseClass returns for a missing key.
					if( deserializedObject.UserRewardInfo != null ){
						d.Add( "UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject( deserializedObject.UserRewardInfo, isShorten ) );
					}
					d.Add( "RemoveCardSlot", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.RemoveCardSlot ) );
					// Numbers and booleans are written as invariant-culture strings rather than
					// JSON numbers or booleans. For example, Money 1500 becomes "1500" with no
					// group separator under any current culture, and NeedUpdateAsset becomes
					// "True" or "False".
					d.Add( "Money", deserializedObject.Money.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					// Null strings are omitted rather than written as JSON null, so the key is
					// simply absent on the next parse.
					if( deserializedObject.ServicePath != null ){
						d.Add( "P", deserializedObject.ServicePath );
					}
					d.Add( "L", deserializedObject.RequestLatency.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "D", deserializedObject.ProcessDelayMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "T", deserializedObject.ProcessTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "R", deserializedObject.ResponseTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "B", deserializedObject.BaseErrorCode.ToString() );
					if( deserializedObject.MessageKey != null ){
						d.Add( "K", deserializedObject.MessageKey );
					}
					if( deserializedObject.MessageArg != null ){
						d.Add( "A", deserializedObject.MessageArg );
					}
					// Mission infos are encoded element by element with the same flag, matching
					// the key the parser reads under that flag.
					d.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
					d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
				}
				else{
					d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
					if( deserializedObject.UserRewardInfo != null ){
						d.Add( "UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject( deserializedObject.UserRewardInfo, isShorten ) );
					}
					d.Add( "RemoveCardSlot", BaseJsonDeserializer.EncodeArray<int>( deserializedObject.RemoveCardSlot ) );
					d.Add( "Money", deserializedObject.Money.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					if( deserializedObject.ServicePath != null ){
						d.Add( "ServicePath", deserializedObject.ServicePath );
					}
					d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
					if( deserializedObject.MessageKey != null ){
						d.Add( "MessageKey", deserializedObject.MessageKey );
					}
					if( deserializedObject.MessageArg != null ){
						d.Add( "MessageArg", deserializedObject.MessageArg );
					}
					d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
					d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
				}
			}
			return d;
		}
	}

}
