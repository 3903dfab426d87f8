/*
 * Converts a CheatEndlessArea response between its object form and MiniJSON dictionaries or
 * strings, with full or one-letter keys chosen by isShorten. Parsing reads each field through
 * BaseJsonDeserializer.ParseValue, ParseEnum or ParseArray. Encoding builds a dictionary that
 * Json.Serialize turns into text. The UpdatedMissionInfos list is handed element by element to the
 * UserMissionInfo converter, and the same isShorten flag is passed down so nested objects use the
 * matching key style. A field's key in the parse branch must equal its key in the encode branch,
 * or a round trip drops that field.
 */
using MiniJSON;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{

public static class JsonDeserializer_Shared_CheatEndlessArea_Response
{
	public static string GetServiceName()
	{
		return "";
		
	}
	
	/// <summary>
	/// Maps the ten shared response fields to one-letter codes, or back again when
	/// isPropertyToShorten is false. The codes are specific to this type: here L is RequestLatency
	/// and R is ResponseTimeMs, while the account-reset request uses L for LoginId and R for
	/// RequestTimeMs. A map must therefore come from the class that matches the payload. ErrorCode,
	/// EndlessAreaLevel and IsUserRegistered have no entry and keep their full names in both modes.
	/// </summary>
	public static Dictionary< string, string > GetConvertDictionary ( bool isPropertyToShorten = true )
	{
		Dictionary< string, string > d = new Dictionary< string, string >();
		if ( isPropertyToShorten )
		{
			d.Add( "ServicePath", "P" );
			d.Add( "RequestLatency", "L" );
			d.Add( "ProcessDelayMs", "D" );
			d.Add( "ProcessTimeMs", "T" );
			d.Add( "ResponseTimeMs", "R" );
			d.Add( "NeedUpdateAsset", "U" );
			d.Add( "BaseErrorCode", "B" );
			d.Add( "MessageKey", "K" );
			d.Add( "MessageArg", "A" );
			d.Add( "UpdatedMissionInfos", "M" );
		}
		else
		{
			d.Add( "P", "ServicePath" );
			d.Add( "L", "RequestLatency" );
			d.Add( "D", "ProcessDelayMs" );
			d.Add( "T", "ProcessTimeMs" );
			d.Add( "R", "ResponseTimeMs" );
			d.Add( "U", "NeedUpdateAsset" );
			d.Add( "B", "BaseErrorCode" );
			d.Add( "K", "MessageKey" );
			d.Add( "A", "MessageArg" );
			d.Add( "M", "UpdatedMissionInfos" );
		}
		return d;
	}
	
	public static bool ParseJsonObject ( string jsonString, out Shared.CheatEndlessArea.Response deserializedObject, bool isShorten = true )
	{
		// Non-object JSON gives null from the as-cast. That case and {} both return false with an
		// empty, non-null response.
		IDictionary jsonDictionary = Json.Deserialize( jsonString ) as IDictionary;
		if ( jsonDictionary == null || jsonDictionary.Count == 0 )
		{
			deserializedObject = new Shared.CheatEndlessArea.Response();
			return false;
		}
		
		return ParseJsonObject( jsonDictionary, out deserializedObject, isShorten );
	}

	public static bool ParseJsonObject ( IDictionary d, out Shared.CheatEndlessArea.Response deserializedObject, bool isShorten = true )
	{
		// Every call builds a new response and returns true whatever keys are present.
		deserializedObject = new Shared.CheatEndlessArea.Response();
		if ( isShorten )
		{
			// ErrorCode and EndlessAreaLevel use the same full-name key in both branches, so they
			// are read identically whatever isShorten is.
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< Shared.CheatEndlessArea.ErrorCode >( d, "ErrorCode" );
			deserializedObject.EndlessAreaLevel = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "EndlessAreaLevel" );
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "P" );
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "L" );
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "D" );
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "T" );
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "R" );
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "U" );
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "B" );
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "K" );
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "A" );
			// isShorten is forwarded so each mission entry is read with the same key style as its
			// parent. The element parser is passed to ParseArray as a delegate.
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
		}
		else
		{
			deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< Shared.CheatEndlessArea.ErrorCode >( d, "ErrorCode" );
			deserializedObject.EndlessAreaLevel = BaseJsonDeserializer.ParseValue< System.Int32 >( d, "EndlessAreaLevel" );
			deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >( d, "ServicePath" );
			deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "RequestLatency" );
			deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessDelayMs" );
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ProcessTimeMs" );
			deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >( d, "ResponseTimeMs" );
			deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "NeedUpdateAsset" );
			deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >( d, "BaseErrorCode" );
			deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageKey" );
			deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >( d, "MessageArg" );
			deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >( d, "IsUserRegistered" );
		}
		return true;
	}
	
	public static string EncodeJsonString ( Shared.CheatEndlessArea.Response deserializedObject, bool isShorten = true )
	{
		return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
	}
	
	public static Dictionary< string, object > EncodeJsonObject ( Shared.CheatEndlessArea.Response deserializedObject, bool isShorten = true )
	{
		Dictionary< string, object > d = new Dictionary<string, object>();
		// A null response encodes as an empty dictionary, which EncodeJsonString serializes as {}.
		if ( deserializedObject == null )
		{
			return d;
		}
		if ( isShorten )
		{
			// Enums are written by name through ToString. A value with no named member comes out
			// as its number, so 7 becomes "7".
			d.Add( "ErrorCode", (deserializedObject.ErrorCode).ToString() );
			d.Add( "EndlessAreaLevel", deserializedObject.EndlessAreaLevel.ToString( CultureInfo.InvariantCulture ) );
			if ( deserializedObject.ServicePath != null )
			{
				d.Add( "P", deserializedObject.ServicePath );
			}
			// Int64 fields become invariant-culture strings, so a RequestLatency of 120 is written
			// as "120" in every locale.
			d.Add( "L", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "D", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "T", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "R", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
			// A bool with invariant culture is written as "True" or "False", not as a JSON
			// boolean.
			d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "B", (deserializedObject.BaseErrorCode).ToString() );
			// Null strings are skipped instead of written as null, so the K and A keys may be
			// absent from the output.
			if ( deserializedObject.MessageKey != null )
			{
				d.Add( "K", deserializedObject.MessageKey );
			}
			if ( deserializedObject.MessageArg != null )
			{
				d.Add( "A", deserializedObject.MessageArg );
			}
			// The M key is added even when the list is null; EncodeArray decides what value that
			// produces, using the nested encoder and the same isShorten.
			d.Add( "M", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
			d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
		}
		else
		{
			// The full-key branch mirrors the short one field for field. A field added to one
			// branch must also be added to the other, to the parse method and, if it gets a short
			// code, to GetConvertDictionary.
			d.Add( "ErrorCode", (deserializedObject.ErrorCode).ToString() );
			d.Add( "EndlessAreaLevel", deserializedObject.EndlessAreaLevel.ToString( CultureInfo.InvariantCulture ) );
			if ( deserializedObject.ServicePath != null )
			{
				d.Add( "ServicePath", deserializedObject.ServicePath );
			}
			d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
			d.Add( "BaseErrorCode", (deserializedObject.BaseErrorCode).ToString() );
			if ( deserializedObject.MessageKey != null )
			{
				d.Add( "MessageKey", deserializedObject.MessageKey );
			}
			if ( deserializedObject.MessageArg != null )
			{
				d.Add( "MessageArg", deserializedObject.MessageArg );
			}
			// Nested mission objects are encoded with full keys here because isShorten is false in
			// this branch.
			d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
			d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
		}
		return d;
	}
}

}
