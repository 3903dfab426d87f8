/*
 * Converts a CheckGachaState request between its object form and MiniJSON text or dictionaries.
 * The isShorten flag picks one of two key layouts: single-letter keys or full property names.
 * Parsing runs from text through Json.Deserialize, then the IDictionary overload, then one
 * BaseJsonDeserializer.ParseValue call per field. Encoding runs from EncodeJsonObject to
 * Json.Serialize. GetConvertDictionary lists the same name pairs the shortened branches use, so
 * renaming a key means changing it in all three places.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheckGachaState_Request
	{
		public static string GetServiceName()
		{
			return Shared.CheckGachaState.Request.ServiceName;
		}
		
		/// <summary>
		/// Maps full names to short keys, or short keys back to full names when the flag is false.
		/// ProcessTimeMs and IsUserRegistered are absent because both layouts write them under
		/// their full names.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			var dic = new Dictionary<string, string>();
			
			if( isPropertyToShorten )
			{
				dic.Add( "RequestTimeMs","R" );
				dic.Add( "VersionTimeMs","V" );
				dic.Add( "LoginId","L" );
				dic.Add( "SessionId","S" );
			}
			else
			{
				dic.Add( "R","RequestTimeMs" );
				dic.Add( "V","VersionTimeMs" );
				dic.Add( "L","LoginId" );
				dic.Add( "S","SessionId" );
			}
			
			return dic;
		}
		
		/// <summary>
		/// Returns false with a default-constructed request when the text is not a JSON object (for
		/// example "[]", which MiniJSON yields as a list) or is an empty one like "{}". The out
		/// value is assigned on every path.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Shared.CheckGachaState.Request deserializedObject, bool isShorten = true )
		{
			var d = Json.Deserialize( jsonString ) as IDictionary;
			
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new Shared.CheckGachaState.Request();
				return false;
			}
			
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Builds a fresh request and fills every field from d. The result is true whatever keys d
		/// holds; values for absent or mistyped keys are left to BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.CheckGachaState.Request deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Shared.CheckGachaState.Request();
			
			if( isShorten )
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				// ProcessTimeMs keeps its full name even in the shortened layout, matching
				// EncodeJsonObject.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "SessionId" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.CheckGachaState.Request deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		/// <summary>
		/// A null request yields an empty dictionary, which Json.Serialize writes as {}.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject( Shared.CheckGachaState.Request deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			
			if( deserializedObject == null )
			{
				return d;
			}
			
			if( isShorten )
			{
				// Numbers are stored as invariant-culture strings, so 1234567 becomes "1234567",
				// with no group separators, whatever the thread culture.
				d.Add( "R", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "V", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
				
				// A null string is left out rather than written as JSON null.
				if( deserializedObject.LoginId != null )
					d.Add( "L", deserializedObject.LoginId );
				
				if( deserializedObject.SessionId != null )
					d.Add( "S", deserializedObject.SessionId );
				
				// bool.ToString gives "True" or "False", stored as a string rather than a JSON
				// boolean.
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
			}
			else
			{
				d.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
				
				if( deserializedObject.LoginId != null )
					d.Add( "LoginId", deserializedObject.LoginId );
				
				if( deserializedObject.SessionId != null )
					d.Add( "SessionId", deserializedObject.SessionId );
				
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
			}
			
			return d;
		}
	}
}
