/*
 * Converts a GachaRoom SendEvent response between its object form and MiniJSON text or
 * dictionaries, using the same two key layouts as the CheckGachaState converters. Besides the
 * shared response header fields, the only own field is ErrorCode, an enum of the SendEvent type
 * kept separate from BaseErrorCode. Parsing goes through Json.Deserialize and the IDictionary
 * overload. Encoding goes through EncodeJsonObject and Json.Serialize. UpdatedMissionInfos is
 * delegated in both directions to the UserMissionInfo converter with the same isShorten flag.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_GachaRoom_SendEvent_Response
	{
		/// <summary>
		/// No service name is read from the type; string.Empty is returned as in the other response
		/// converter.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Holds the same ten pairs as the CheckGachaState response map. ErrorCode and
		/// IsUserRegistered are missing because they keep full names in both layouts.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			var dic = new Dictionary<string, string>();
			
			if( isPropertyToShorten )
			{
				dic.Add( "ServicePath","P" );
				dic.Add( "RequestLatency","L" );
				dic.Add( "ProcessDelayMs","D" );
				dic.Add( "ProcessTimeMs","T" );
				dic.Add( "ResponseTimeMs","R" );
				dic.Add( "NeedUpdateAsset","U" );
				dic.Add( "BaseErrorCode","B" );
				dic.Add( "MessageKey","K" );
				dic.Add( "MessageArg","A" );
				dic.Add( "UpdatedMissionInfos","M" );
			}
			else
			{
				dic.Add( "P","ServicePath" );
				dic.Add( "L","RequestLatency" );
				dic.Add( "D","ProcessDelayMs" );
				dic.Add( "T","ProcessTimeMs" );
				dic.Add( "R","ResponseTimeMs" );
				dic.Add( "U","NeedUpdateAsset" );
				dic.Add( "B","BaseErrorCode" );
				dic.Add( "K","MessageKey" );
				dic.Add( "A","MessageArg" );
				dic.Add( "M","UpdatedMissionInfos" );
			}
			
			return dic;
		}
		
		/// <summary>
		/// Returns false with a default-constructed response when the text is not a non-empty JSON
		/// object; otherwise the result of the dictionary overload is returned.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Shared.GachaRoom.SendEvent.Response deserializedObject, bool isShorten = true )
		{
			var d = Json.Deserialize( jsonString ) as IDictionary;
			
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new Shared.GachaRoom.SendEvent.Response();
				return false;
			}
			
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Assigns every field and returns true regardless of which keys d contains.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.GachaRoom.SendEvent.Response deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Shared.GachaRoom.SendEvent.Response();
			
			if( isShorten )
			{
				// ErrorCode is read under its full name in both branches and parsed as the
				// SendEvent enum, while "B" or "BaseErrorCode" fills the separate BaseErrorCode
				// field.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.SendEvent.ErrorCode>( d, "ErrorCode" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "A" );
				// Array elements are parsed by the UserMissionInfo converter using the same layout
				// flag, so nested keys must match this response's layout.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "M", isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.SendEvent.ErrorCode>( d, "ErrorCode" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "MessageArg" );
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "UpdatedMissionInfos", isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			
			return true;
		}
		
		public static string EncodeJsonString( Shared.GachaRoom.SendEvent.Response deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		/// <summary>
		/// A null response gives an empty dictionary. Otherwise numbers and booleans are written as
		/// invariant-culture strings, enums as their names, and null strings are left out.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject( Shared.GachaRoom.SendEvent.Response deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			
			if( deserializedObject == null )
			{
				return d;
			}
			
			if( isShorten )
			{
				// ErrorCode is written as its enum member name so that ParseEnum can read it back
				// under the same full-name key.
				d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				
				if( deserializedObject.ServicePath != null )
					d.Add( "P", deserializedObject.ServicePath );
				
				d.Add( "L", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "D", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "T", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "R", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
				// Written with a short key here, while ErrorCode above keeps its full name, so the
				// two codes never share a key.
				d.Add( "B", deserializedObject.BaseErrorCode.ToString() );
				
				if( deserializedObject.MessageKey != null )
					d.Add( "K", deserializedObject.MessageKey );
				
				if( deserializedObject.MessageArg != null )
					d.Add( "A", deserializedObject.MessageArg );
				
				// Added with no null check, unlike the string fields; EncodeArray decides what a
				// null list becomes.
				d.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
			}
			else
			{
				// Full-name layout: identical field order and null handling, only the header keys
				// differ from the shortened branch.
				d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				
				if( deserializedObject.ServicePath != null )
					d.Add( "ServicePath", deserializedObject.ServicePath );
				
				d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
				
				if( deserializedObject.MessageKey != null )
					d.Add( "MessageKey", deserializedObject.MessageKey );
				
				if( deserializedObject.MessageArg != null )
					d.Add( "MessageArg", deserializedObject.MessageArg );
				
				d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
			}
			
			return d;
		}
	}
}
