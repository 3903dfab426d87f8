/*
 * Converts a CheatAccountReset request between its object form and MiniJSON dictionaries or
 * strings, using either full or one-letter keys as chosen by the isShorten flag. Parsing runs
 * string → Json.Deserialize → dictionary overload → BaseJsonDeserializer.ParseValue for each
 * field. Encoding runs object → EncodeJsonObject dictionary → Json.Serialize. The parse and encode
 * branches must use the same key for each field, or a round trip drops that field.
 */
using MiniJSON;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{

public static class JsonDeserializer_Shared_CheatAccountReset_Request
{
	public static string GetServiceName()
	{
		return Shared.CheatAccountReset.Request.ServiceName;
		
	}
	
	/// <summary>
	/// Builds the key map for the four fields that have short names; passing false reverses it to
	/// short → long. ProcessTimeMs and IsUserRegistered have no entry because parse and encode keep
	/// their full names in both modes. Dictionary.Add throws on a repeated key, so any new short
	/// code must differ from the existing ones.
	/// </summary>
	public static Dictionary< string, string > GetConvertDictionary ( bool isPropertyToShorten = true )
	{
		Dictionary< string, string > d = new Dictionary< string, string >();
		if ( isPropertyToShorten )
		{
			d.Add( "RequestTimeMs", "R" );
			d.Add( "VersionTimeMs", "V" );
			d.Add( "LoginId", "L" );
			d.Add( "SessionId", "S" );
		}
		else
		{
			d.Add( "R", "RequestTimeMs" );
			d.Add( "V", "VersionTimeMs" );
			d.Add( "L", "LoginId" );
			d.Add( "S", "SessionId" );
		}
		return d;
	}
	
	public static bool ParseJsonObject ( string jsonString, out Shared.CheatAccountReset.Request deserializedObject, bool isShorten = true )
	{
		// A JSON array or scalar fails the as-cast and yields null. That case and an empty object
		// {} both return false with a default-constructed request, so callers always get a
		// non-null out value.
		IDictionary jsonDictionary = Json.Deserialize( jsonString ) as IDictionary;
		if ( jsonDictionary == null || jsonDictionary.Count == 0 )
		{
			deserializedObject = new Shared.CheatAccountReset.Request();
			return false;
		}
		
		return ParseJsonObject( jsonDictionary, out deserializedObject, isShorten );
	}

	public static bool ParseJsonObject ( IDictionary d, out Shared.CheatAccountReset.Request deserializedObject, bool isShorten = true )
	{
		// Starts from a fresh instance on every call and returns true whatever keys are present,
		// leaving absent keys to ParseValue.
		deserializedObject = new Shared.CheatAccountReset.Request();
		if ( isShorten )
		{
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
			// Read under its full name even in short mode, matching what EncodeJsonObject writes.
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "V" );
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "L" );
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "S" );
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
		}
		else
		{
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestTimeMs" );
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "VersionTimeMs" );
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >( d, "LoginId" );
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >( d, "SessionId" );
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
		}
		return true;
	}
	
	public static string EncodeJsonString ( Shared.CheatAccountReset.Request deserializedObject, bool isShorten = true )
	{
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
	}
	
	public static Dictionary< string, object > EncodeJsonObject ( Shared.CheatAccountReset.Request deserializedObject, bool isShorten = true )
	{
		Dictionary< string, object > d = new Dictionary<string, object>();
		// A null request encodes as an empty dictionary, which EncodeJsonString turns into {}.
		if ( deserializedObject == null )
		{
			return d;
		}
		if ( isShorten )
		{
			// Numbers are stored as invariant-culture strings, so a RequestTimeMs of 1500 becomes
			// "1500" in every locale.
			d.Add( "R", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "V", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
			// A null string is left out rather than written as null, so the parsed result has no L
			// key.
			if ( deserializedObject.LoginId != null )
			{
				d.Add( "L", deserializedObject.LoginId );
			}
			if ( deserializedObject.SessionId != null )
			{
				d.Add( "S", deserializedObject.SessionId );
			}
			d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
		}
		else
		{
			d.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString( CultureInfo.InvariantCulture ) );
			if ( deserializedObject.LoginId != null )
			{
				d.Add( "LoginId", deserializedObject.LoginId );
			}
			if ( deserializedObject.SessionId != null )
			{
				d.Add( "SessionId", deserializedObject.SessionId );
			}
			d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
		}
		return d;
	}
}

}
