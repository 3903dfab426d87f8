/*
 * Converts GachaRoomData, which holds the two string fields LoginId and Host, between JSON text,
 * dictionaries and the typed object. Text goes through MiniJSON into the dictionary overload of
 * ParseJsonObject, and encoding goes through EncodeJsonObject into MiniJSON serialization. Both
 * isShorten branches are identical, so the flag has no effect for this type.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_GachaRoomData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns an empty dictionary regardless of the flag, because neither key has a short
		/// alias.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if( isPropertyToShorten )
			{
			}
			else
			{
			}

			return d;
		}

		public static bool ParseJsonObject(
			string jsonString,
			out global::Shared.DataClass.GachaRoomData deserializedObject,
			bool isShorten = true )
		{
			var d = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			// Input that is not an object, or is "{}", returns false with a default instance
			// rather than leaving the out value null.
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new global::Shared.DataClass.GachaRoomData();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_GachaRoomData.ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Always returns true; both fields are read as strings under their full names.
		/// </summary>
		public static bool ParseJsonObject(
			IDictionary d,
			out global::Shared.DataClass.GachaRoomData deserializedObject,
			bool isShorten = true )
		{
			deserializedObject = new global::Shared.DataClass.GachaRoomData();
			if( isShorten )
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "LoginId" );
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>( d, "Host" );
			}
			else
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "LoginId" );
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>( d, "Host" );
			}

			return true;
		}

		public static string EncodeJsonString( global::Shared.DataClass.GachaRoomData deserializedObject, bool isShorten = true )
		{
			return MiniJSON.Json.Serialize( JsonDeserializer_Shared_DataClass_GachaRoomData.EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string, object> EncodeJsonObject( global::Shared.DataClass.GachaRoomData deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			if( deserializedObject == null ) { return d; }

			if( isShorten )
			{
				// Null strings are skipped. An object with both fields null therefore encodes to
				// an empty dictionary, the same result as a null object.
				if( deserializedObject.LoginId != null ) { d.Add( "LoginId", deserializedObject.LoginId ); }
				if( deserializedObject.Host != null ) { d.Add( "Host", deserializedObject.Host ); }
			}
			else
			{
				if( deserializedObject.LoginId != null ) { d.Add( "LoginId", deserializedObject.LoginId ); }
				if( deserializedObject.Host != null ) { d.Add( "Host", deserializedObject.Host ); }
			}

			return d;
		}
	}
}
