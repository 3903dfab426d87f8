/*
 * Converts a CheckGachaState response between its object form and MiniJSON text or dictionaries,
 * with the same two key layouts as the request converter. Some response fields are scalars parsed
 * directly (the currency counts, Fp and Vp). The rest delegate to other converters: TicketItem
 * goes through the UserItemData converter and UpdatedMissionInfos through the UserMissionInfo
 * converter, both passed as method groups. The isShorten flag is handed down to those converters,
 * so one call picks the layout for the whole nested tree. Only the shared response header fields
 * have short keys; all other fields keep their full names in both layouts.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheckGachaState_Response
	{
		/// <summary>
		/// Returns string.Empty instead of reading a name from the response type as the request
		/// converter does.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Short keys here belong to this type only. "L" means RequestLatency here but LoginId in
		/// the request, and "R" means ResponseTimeMs here but RequestTimeMs in the request. A
		/// caller must therefore use the dictionary of the type it is converting. Each short key is
		/// distinct, so the reverse map built in the else branch has no collisions for
		/// Dictionary.Add.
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
		/// Returns false with a default-constructed response when the text is not a JSON object or
		/// is an empty one; otherwise the dictionary overload decides the result.
		/// </summary>
		public static bool ParseJsonObject( string jsonString, out Shared.CheckGachaState.Response deserializedObject, bool isShorten = true )
		{
			var d = Json.Deserialize( jsonString ) as IDictionary;
			
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new Shared.CheckGachaState.Response();
				return false;
			}
			
			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always returns true after assigning every field from d. How missing keys are valued is
		/// decided by the BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject( IDictionary d, out Shared.CheckGachaState.Response deserializedObject, bool isShorten = true )
		{
			deserializedObject = new Shared.CheckGachaState.Response();
			
			if( isShorten )
			{
				// Cash, FreeCash, TicketItem, Fp, Vp and IsUserRegistered have no short key, so
				// these lines match the else branch exactly.
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>( d, "Cash" );
				deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>( d, "FreeCash" );
				// The nested object is parsed by the UserItemData converter with the same
				// isShorten value, so its inner keys must follow the same layout as this response.
				deserializedObject.TicketItem = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>( d, "TicketItem", isShorten,JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject );
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>( d, "Fp" );
				deserializedObject.Vp = BaseJsonDeserializer.ParseValue<int>( d, "Vp" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "U" );
				// BaseErrorCode is read through ParseEnum because EncodeJsonObject writes the enum
				// as its name string, not as a number.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "A" );
				// Each element of the "M" array goes through the UserMissionInfo converter's
				// dictionary overload with the same layout flag.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "M", isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			else
			{
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>( d, "Cash" );
				deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>( d, "FreeCash" );
				deserializedObject.TicketItem = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>( d, "TicketItem", isShorten,JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject );
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>( d, "Fp" );
				deserializedObject.Vp = BaseJsonDeserializer.ParseValue<int>( d, "Vp" );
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
		
		public static string EncodeJsonString( Shared.CheckGachaState.Response deserializedObject, bool isShorten = true )
		{
			return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}
		
		/// <summary>
		/// A null response yields an empty dictionary. Otherwise the key order follows the field
		/// order of the parse branches, though Json.Serialize output is still keyed by name.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject( Shared.CheckGachaState.Response deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			
			if( deserializedObject == null )
			{
				return d;
			}
			
			if( isShorten )
			{
				d.Add( "Cash", deserializedObject.Cash.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "FreeCash", deserializedObject.FreeCash.ToString( CultureInfo.InvariantCulture ) );
				
				// A null TicketItem is omitted. A present one is encoded as a nested dictionary,
				// not a string, with the same isShorten value.
				if( deserializedObject.TicketItem != null )
					d.Add( "TicketItem", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject( deserializedObject.TicketItem, isShorten ) );
				
				d.Add( "Fp", deserializedObject.Fp.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "Vp", deserializedObject.Vp.ToString( CultureInfo.InvariantCulture ) );
				
				if( deserializedObject.ServicePath != null )
					d.Add( "P", deserializedObject.ServicePath );
				
				d.Add( "L", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "D", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "T", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "R", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
				// NeedUpdateAsset is written as the string "True" or "False", like the other
				// booleans in this file.
				d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
				// Enum.ToString writes the member name, or the number as text when the value
				// matches no declared member.
				d.Add( "B", deserializedObject.BaseErrorCode.ToString() );
				
				if( deserializedObject.MessageKey != null )
					d.Add( "K", deserializedObject.MessageKey );
				
				if( deserializedObject.MessageArg != null )
					d.Add( "A", deserializedObject.MessageArg );
				
				// Unlike TicketItem and the string fields, "M" is added without a null check. What
				// ends up there for a null list is decided by EncodeArray.
				d.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
			}
			else
			{
				// Same fields as above with full-name keys; the short-key-free fields are
				// identical in both branches.
				d.Add( "Cash", deserializedObject.Cash.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "FreeCash", deserializedObject.FreeCash.ToString( CultureInfo.InvariantCulture ) );
				
				if( deserializedObject.TicketItem != null )
					d.Add( "TicketItem", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject( deserializedObject.TicketItem, isShorten ) );
				
				d.Add( "Fp", deserializedObject.Fp.ToString( CultureInfo.InvariantCulture ) );
				d.Add( "Vp", deserializedObject.Vp.ToString( CultureInfo.InvariantCulture ) );
				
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
