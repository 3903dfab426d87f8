/*
 * Converts the StorageExtend Response between JSON text, dictionaries and the typed object, using
 * either of two key styles. Its own fields (ErrorCode, the Result balances, the card storage
 * fields and IsUserRegistered) always use full names. The ten shared response fields, such as
 * ServicePath and BaseErrorCode, switch to one-letter keys when isShorten is true.
 * GetConvertDictionary exposes that name mapping in either direction, ParseJsonObject reads it and
 * EncodeJsonObject writes it, so all three must change together. The UserCardStorageInfo and
 * UserMissionInfo arrays are delegated to their own mappers with the same flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_StorageExtend_Response
	{
		/// <summary>
		/// Always returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// With the flag set, the dictionary maps full names to short keys (ServicePath to P); with
		/// it cleared, it maps the reverse (P to ServicePath). Only the ten shared response fields
		/// appear, and each letter is used once, so no Add hits a duplicate key.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if( isPropertyToShorten )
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

		public static bool ParseJsonObject(
			string jsonString,
			out global::Shared.StorageExtend.Response deserializedObject,
			bool isShorten = true )
		{
			// Text that is not a JSON object, or an empty object, returns false with a default
			// Response.
			var d = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;
			if( d == null || d.Count == 0 )
			{
				deserializedObject = new global::Shared.StorageExtend.Response();
				return false;
			}

			return JsonDeserializer_Shared_StorageExtend_Response.ParseJsonObject( d, out deserializedObject, isShorten );
		}

		/// <summary>
		/// Always returns true. isShorten decides only which key each of the ten shared fields is
		/// read from.
		/// </summary>
		public static bool ParseJsonObject(
			IDictionary d,
			out global::Shared.StorageExtend.Response deserializedObject,
			bool isShorten = true )
		{
			deserializedObject = new global::Shared.StorageExtend.Response();
			if( isShorten )
			{
				// Enums are read through ParseEnum; EncodeJsonObject writes them as their ToString
				// names.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.StorageExtend.ErrorCode>( d, "ErrorCode" );
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>( d, "ResultCash" );
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>( d, "ResultFreeCash" );
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>( d, "ResultMoney" );
				// The nested parser receives isShorten, so card storage entries use the same key
				// style as this response.
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserCardStorageInfo>( d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject );
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>( d, "CardStorageAddedCount" );
				deserializedObject.CardStorageExtendUsingMoneyComplete = BaseJsonDeserializer.ParseValue<bool>( d, "CardStorageExtendUsingMoneyComplete" );
				// From here on the shared fields are read by the same one-letter keys that
				// GetConvertDictionary(true) returns. IsUserRegistered, below, is not one of them
				// and keeps its full name.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "A" );
				// Mission infos sit under M in the short form but are parsed by the same nested
				// mapper as in the long form.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.StorageExtend.ErrorCode>( d, "ErrorCode" );
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>( d, "ResultCash" );
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>( d, "ResultFreeCash" );
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>( d, "ResultMoney" );
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserCardStorageInfo>( d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject );
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>( d, "CardStorageAddedCount" );
				deserializedObject.CardStorageExtendUsingMoneyComplete = BaseJsonDeserializer.ParseValue<bool>( d, "CardStorageExtendUsingMoneyComplete" );
				// In the long form every field is read by its full name, matching what
				// GetConvertDictionary(false) maps each letter back to.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "MessageArg" );
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
			}

			return true;
		}

		public static string EncodeJsonString( global::Shared.StorageExtend.Response deserializedObject, bool isShorten = true )
		{
			// A null response serializes as "{}", which ParseJsonObject(string) reports as false.
			return MiniJSON.Json.Serialize( JsonDeserializer_Shared_StorageExtend_Response.EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string, object> EncodeJsonObject( global::Shared.StorageExtend.Response deserializedObject, bool isShorten = true )
		{
			var d = new Dictionary<string, object>();
			if( deserializedObject == null ) { return d; }

			if( isShorten )
			{
				// Enum values are written by name through ToString. Numbers and booleans use the
				// invariant culture, so a bool becomes "True" or "False".
				d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				d.Add( "ResultCash", deserializedObject.ResultCash.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ResultFreeCash", deserializedObject.ResultFreeCash.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ResultMoney", deserializedObject.ResultMoney.ToString( NumberFormatInfo.InvariantInfo ) );
				// Both arrays are always added through EncodeArray, which receives the same
				// isShorten for their elements.
				d.Add( "UserCardStorageInfos", BaseJsonDeserializer.EncodeArray( deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject ) );
				d.Add( "CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "CardStorageExtendUsingMoneyComplete", deserializedObject.CardStorageExtendUsingMoneyComplete.ToString( NumberFormatInfo.InvariantInfo ) );
				// ServicePath, MessageKey and MessageArg are skipped when null, so P, K and A may
				// be absent while the numeric and boolean keys are always present. For example,
				// RequestLatency 42 is stored under L as "42".
				if( deserializedObject.ServicePath != null ) { d.Add( "P", deserializedObject.ServicePath ); }
				d.Add( "L", deserializedObject.RequestLatency.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "D", deserializedObject.ProcessDelayMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "T", deserializedObject.ProcessTimeMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "R", deserializedObject.ResponseTimeMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "B", deserializedObject.BaseErrorCode.ToString() );
				if( deserializedObject.MessageKey != null ) { d.Add( "K", deserializedObject.MessageKey ); }
				if( deserializedObject.MessageArg != null ) { d.Add( "A", deserializedObject.MessageArg ); }
				d.Add( "M", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
				// IsUserRegistered keeps its full name even in the short form, matching the
				// parser.
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( NumberFormatInfo.InvariantInfo ) );
			}
			else
			{
				// The long form writes the same values under full names; only the ten shared keys
				// differ from the branch above.
				d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
				d.Add( "ResultCash", deserializedObject.ResultCash.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ResultFreeCash", deserializedObject.ResultFreeCash.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ResultMoney", deserializedObject.ResultMoney.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "UserCardStorageInfos", BaseJsonDeserializer.EncodeArray( deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject ) );
				d.Add( "CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "CardStorageExtendUsingMoneyComplete", deserializedObject.CardStorageExtendUsingMoneyComplete.ToString( NumberFormatInfo.InvariantInfo ) );
				if( deserializedObject.ServicePath != null ) { d.Add( "ServicePath", deserializedObject.ServicePath ); }
				d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( NumberFormatInfo.InvariantInfo ) );
				d.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
				if( deserializedObject.MessageKey != null ) { d.Add( "MessageKey", deserializedObject.MessageKey ); }
				if( deserializedObject.MessageArg != null ) { d.Add( "MessageArg", deserializedObject.MessageArg ); }
				d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
				d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( NumberFormatInfo.InvariantInfo ) );
			}

			return d;
		}
	}
}
