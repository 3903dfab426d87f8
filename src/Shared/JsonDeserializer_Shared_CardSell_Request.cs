/** @cond */
using Shared;
using Shared.CardSell;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts CardSell requests between Request objects and MiniJSON data. The layout matches the
	/// CardLock request converter, except that the payload is two arrays, card slots and card keys,
	/// instead of a slot array and a lock flag.
	/// </summary>
	public static class JsonDeserializer_Shared_CardSell_Request
	{
		/// <summary>
		/// Returns the name defined on this namespace's Request type.
		/// </summary>
		public static string GetServiceName( )
		{
			return Request.ServiceName;
		}

		/// <summary>
		/// Same four-entry table as the other requests: only RequestTimeMs, VersionTimeMs, LoginId
		/// and SessionId are shortened, while SellCardSlot, SellCardKey, ProcessTimeMs and
		/// IsUserRegistered always use full names. Passing false inverts it, e.g. "S" -&gt;
		/// "SessionId".
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			var convertDictionary = new Dictionary<string, string>();
			if ( isPropertyToShorten )
			{
				convertDictionary.Add( "RequestTimeMs", "R" );
				convertDictionary.Add( "VersionTimeMs", "V" );
				convertDictionary.Add( "LoginId", "L" );
				convertDictionary.Add( "SessionId", "S" );
			}
			else
			{
				// Short keys must stay distinct, or this inverted branch's Add would throw
				// ArgumentException.
				convertDictionary.Add( "R", "RequestTimeMs" );
				convertDictionary.Add( "V", "VersionTimeMs" );
				convertDictionary.Add( "L", "LoginId" );
				convertDictionary.Add( "S", "SessionId" );
			}
			return convertDictionary;
		}

		/// <summary>
		/// Text entry point. It fails, giving false and a default Request, unless the JSON is an
		/// object with at least one key.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Request deserializedObject, bool isShorten = true )
		{
			// Non-object JSON such as "[1,2]" leaves d null after the cast.
			var d = Json.Deserialize( jsonString ) as System.Collections.IDictionary;
			if ( d == null || d.Count == 0 )
			{
				deserializedObject = new Request();
				return false;
			}
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Copies each field from the dictionary into a new Request. The out value is assigned
		/// first so it is set on every path, and the result is always true.
		/// </summary>
		public static bool ParseJsonObject( System.Collections.IDictionary d, out Request deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Request();
			if ( isShorten )
			{
				// SellCardSlot and SellCardKey are read as two independent arrays, each under its
				// own full-name key.
				deserializedObject.SellCardSlot = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "SellCardSlot" );
				deserializedObject.SellCardKey = BaseJsonDeserializer.ParseArray< System.String >( d, "SellCardKey" );
				// Short key "R"; a sender that encoded with full names has to be read with
				// isShorten false.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
				
			}
			else
			{
				// In the full-name branch only the four keys from GetConvertDictionary differ from
				// the branch above.
				deserializedObject.SellCardSlot = BaseJsonDeserializer.ParseArray< System.Int32 >( d, "SellCardSlot" );
				deserializedObject.SellCardKey = BaseJsonDeserializer.ParseArray< System.String >( d, "SellCardKey" );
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
		/// Encodes through EncodeJsonObject and MiniJSON. A null Request gives "{}", which the
		/// string parser treats as a failure.
		/// </summary>
		public static string EncodeJsonString( Request deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		/// <summary>
		/// Produces the map for MiniJSON: arrays and value-type fields are always added, strings
		/// only when non-null.
		/// </summary>
		public static Dictionary< string, object > EncodeJsonObject( Request deserializedObject, bool isShorten = true )
		{
			var jsonObject = new Dictionary< string, object >();
			if ( deserializedObject == null )
			{
				return jsonObject;
			}
			if ( isShorten == true )
			{
				{
					// Both arrays are converted with EncodeArray and always get a key.
					jsonObject.Add("SellCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.SellCardSlot));
				}
				{
					jsonObject.Add("SellCardKey", BaseJsonDeserializer.EncodeArray(deserializedObject.SellCardKey));
				}
				{
					// Numbers and booleans are written as invariant-culture strings, e.g.
					// ProcessTimeMs 250 -> "250" and IsUserRegistered true -> "True".
					jsonObject.Add( "R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					jsonObject.Add( "V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture) );
				}
				{
					// A null LoginId or SessionId is skipped, so the matching key is missing from
					// the output.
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
					// Long-name branch with the same fields and conversions as the shortened one.
					jsonObject.Add("SellCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.SellCardSlot));
				}
				{
					jsonObject.Add("SellCardKey", BaseJsonDeserializer.EncodeArray(deserializedObject.SellCardKey));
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
			// Every key is added at most once per branch, so Add never sees a duplicate.
			return jsonObject;
		}
	}
}
/** @endcond */
