/*
 * Converts the endless-area request object to and from JSON dictionaries via MiniJSON and
 * BaseJsonDeserializer, in a compact or full-name form chosen by a flag. The string
 * ParseJsonObject deserializes text and defers to the dictionary overload. EncodeJsonString wraps
 * EncodeJsonObject. Four fields switch to one-letter keys, and GetConvertDictionary lists those
 * four. Next, ProcessTimeMs and IsUserRegistered always keep their full names.
 */
namespace Shared {

	public static class JsonDeserializer_Shared_EndlessArea_Request
	{
		//サービス名
		//レスポンスはJSONの中に含まれないため、取得したものでフィルタする必要がある
		public static string GetServiceName()
		{
			return global::Shared.EndlessArea.Request.ServiceName;
		}

		//DictionaryのKeyとValueを入れ替える変換処理を記載
		public static global::System.Collections.Generic.Dictionary<string,string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			global::System.Collections.Generic.Dictionary<string,string> result = new global::System.Collections.Generic.Dictionary<string,string>();
			if( isPropertyToShorten ){
				result.Add( "RequestTimeMs", "R" );
				result.Add( "VersionTimeMs", "V" );
				result.Add( "LoginId", "L" );
				result.Add( "SessionId", "S" );
			}
			else{
				result.Add( "R", "RequestTimeMs" );
				result.Add( "V", "VersionTimeMs" );
				result.Add( "L", "LoginId" );
				result.Add( "S", "SessionId" );
			}
			return result;
		}
		
		//Jsonをクラス構造化
		public static bool ParseJsonObject( string jsonString, out global::Shared.EndlessArea.Request deserializedObject, bool isShorten = true )
		{
			global::System.Collections.IDictionary d = global::MiniJSON.Json.Deserialize( jsonString ) as global::System.Collections.IDictionary;
			if( d == null || d.Count == 0 ){
				deserializedObject = new global::Shared.EndlessArea.Request();
				return false;
			}
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}

		//Jsonをクラス構造化
		public static bool ParseJsonObject( global::System.Collections.IDictionary d, out global::Shared.EndlessArea.Request deserializedObject, bool isShorten = true )
		{
			deserializedObject = new global::Shared.EndlessArea.Request();

			if( isShorten ){
				deserializedObject.Next = BaseJsonDeserializer.ParseValue< bool >( d, "Next" );
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "R" );
				// ProcessTimeMs has no short key, so it is read under its full name in both
				// branches.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< string >( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< string >( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< bool >( d, "IsUserRegistered" );
			}
			else{
				deserializedObject.Next = BaseJsonDeserializer.ParseValue< bool >( d, "Next" );
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< long >( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< string >( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< string >( d, "SessionId" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< bool >( d, "IsUserRegistered" );
			}

			return true;
		}
		

		//クラスをJson化
		public static string EncodeJsonString( global::Shared.EndlessArea.Request deserializedObject, bool isShorten = true )
		{
			return global::MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		//クラスをJson化
		public static global::System.Collections.Generic.Dictionary<string,object> EncodeJsonObject( global::Shared.EndlessArea.Request deserializedObject, bool isShorten = true )
		{
			global::System.Collections.Generic.Dictionary<string,object> d = new global::System.Collections.Generic.Dictionary<string,object>();

			if( deserializedObject != null ){
				if( isShorten ){
					// Next and IsUserRegistered are written as "True" or "False", and the long
					// fields as invariant-culture digit strings.
					d.Add( "Next", deserializedObject.Next.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "R", deserializedObject.RequestTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "V", deserializedObject.VersionTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					// Null LoginId or SessionId values are omitted rather than written as JSON
					// null, so the key is simply absent on the next parse.
					if( deserializedObject.LoginId != null ){
						d.Add( "L", deserializedObject.LoginId );
					}
					if( deserializedObject.SessionId != null ){
						d.Add( "S", deserializedObject.SessionId );
					}
					d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
				}
				else{
					d.Add( "Next", deserializedObject.Next.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					d.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
					if( deserializedObject.LoginId != null ){
						d.Add( "LoginId", deserializedObject.LoginId );
					}
					if( deserializedObject.SessionId != null ){
						d.Add( "SessionId", deserializedObject.SessionId );
					}
					d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( global::System.Globalization.CultureInfo.InvariantCulture ) );
				}
			}
			return d;
		}
	}

}
