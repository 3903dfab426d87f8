/** @cond */
using Shared;
using Shared.CardLock;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts CardLock requests between Request objects and MiniJSON dictionaries or text. Every
	/// method takes a flag that picks short or full key names, and both ends of a round trip must
	/// use the same value, because the shortened branch reads "R", "V", "L" and "S" and never the
	/// long names.
	/// </summary>
	public static class JsonDeserializer_Shared_CardLock_Request
	{
		/// <summary>
		/// Returns the name declared on the Request type itself, so the name lives in one place.
		/// </summary>
		public static string GetServiceName( )
		{
			return Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on every call. With true it maps full property names to short keys, and
		/// with false it maps them the other way, e.g. "RequestTimeMs" -&gt; "R" and then "R" -&gt;
		/// "RequestTimeMs".
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			var convertDictionary = new Dictionary<string, string>();
			// Only four properties are listed. CardSlot, Locked, ProcessTimeMs and
			// IsUserRegistered keep their full names in both modes, which matches the keys used by
			// the parse and encode branches below.
			if ( isPropertyToShorten )
			{
				convertDictionary.Add( "RequestTimeMs", "R" );
				convertDictionary.Add( "VersionTimeMs", "V" );
				convertDictionary.Add( "LoginId", "L" );
				convertDictionary.Add( "SessionId", "S" );
			}
			else
			{
				// Short keys must stay distinct within this table: a second property shortened to
				// "R" would make this inverted branch's Add throw ArgumentException.
				convertDictionary.Add( "R", "RequestTimeMs" );
				convertDictionary.Add( "V", "VersionTimeMs" );
				convertDictionary.Add( "L", "LoginId" );
				convertDictionary.Add( "S", "SessionId" );
			}
			return convertDictionary;
		}

		/// <summary>
		/// Parses text into a Request. It returns false when the input isn't a non-empty JSON
		/// object, but still hands out a default Request, so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Request deserializedObject, bool isShorten = true )
		{
			// The "as" cast gives null when the top-level JSON is an array, string or number,
			// which sends those inputs down the failure path below.
			var d = Json.Deserialize( jsonString ) as System.Collections.IDictionary;
			// An empty object "{}" counts as failure; that is exactly what encoding a null Request
			// produces.
			if ( d == null || d.Count == 0 )
			{
				deserializedObject = new Request();
				return false;
			}
			// Non-empty objects go to the dictionary overload, which always returns true.
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Fills a new Request field by field from an already decoded dictionary. It has no failure
		/// path of its own, so the empty and non-object checks exist only in the string overload.
		/// </summary>
		public static bool ParseJsonObject( System.Collections.IDictionary d, out Request deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Request();
			// Both branches read the same eight fields and differ only in the four keys listed by
			// GetConvertDictionary.
			if ( isShorten )
			{
				deserializedObject.CardSlot = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "CardSlot" );
				deserializedObject.Locked = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "Locked" );
				// Short key for RequestTimeMs; "V", "L" and "S" below follow the same table.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
				
			}
			else
			{
				// In the full-name branch every key equals its property name.
				deserializedObject.CardSlot = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "CardSlot" );
				deserializedObject.Locked = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "Locked" );
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "SessionId" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
				
			}

			return true;
		}

		/// <summary>
		/// Serializes the result of EncodeJsonObject, so a null Request becomes the text "{}".
		/// </summary>
		public static string EncodeJsonString( Request deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		/// <summary>
		/// Builds the key/value map for MiniJSON. Value-type fields are always written, but null
		/// strings are left out, so a Request with a null LoginId encodes without key "L".
		/// </summary>
		public static Dictionary< string, object > EncodeJsonObject( Request deserializedObject, bool isShorten = true )
		{
			var jsonObject = new Dictionary< string, object >();
			// A null input gives an empty map instead of throwing.
			if ( deserializedObject == null )
			{
				return jsonObject;
			}
			if ( isShorten == true )
			{
				{
					jsonObject.Add("CardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlot));
				}
				{
					// Booleans and numbers are stored as invariant-culture strings, not as JSON
					// booleans or numbers. Locked true becomes "True" and RequestTimeMs 1500
					// becomes "1500", with no locale-dependent separators.
					jsonObject.Add( "Locked", deserializedObject.Locked.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					// The key is written only when the value is non-null, so an empty string is
					// still written.
					if ( deserializedObject.LoginId != null )
					{
						jsonObject.Add( "L", deserializedObject.LoginId );
					}
				}
				{
					if ( deserializedObject.SessionId != null )
					{
						jsonObject.Add( "S", deserializedObject.SessionId );
					}
				}
				{
					jsonObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
				}
			}
			else
			{
				{
					// Same fields and conversions as the shortened branch, under full property
					// names.
					jsonObject.Add("CardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlot));
				}
				{
					jsonObject.Add( "Locked", deserializedObject.Locked.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					if ( deserializedObject.LoginId != null )
					{
						jsonObject.Add( "LoginId", deserializedObject.LoginId );
					}
				}
				{
					if ( deserializedObject.SessionId != null )
					{
						jsonObject.Add( "SessionId", deserializedObject.SessionId );
					}
				}
				{
					jsonObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
				}
			}
			return jsonObject;
		}
	}
}
/** @endcond */
