/*
 * Converts a CardSell Response to and from JSON through MiniJSON dictionaries, using either full
 * property names or the single letters from GetConvertDictionary. Text goes through the string
 * overload of ParseJsonObject into the dictionary overload, and EncodeJsonString wraps
 * EncodeJsonObject, so both directions need the same isShorten flag. Nested UserMissionInfo
 * entries are handed to that type's own ParseJsonObject and EncodeJsonObject with the same flag,
 * so the whole tree uses one spelling. ErrorCode, ResultMoney, SellCardSlot and IsUserRegistered
 * have no short form and keep their full names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.CardSell;
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_CardSell_Response
    {
        /// <summary>
        /// Returns an empty string, unlike the CardRefresh request converter, which returns
        /// Request.ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The letters here belong to this type alone: "R" is ResponseTimeMs and "L" is
        /// RequestLatency, while the CardRefresh request uses "R" for RequestTimeMs and "L" for
        /// LoginId. A short key can therefore only be read with the map of the type being parsed.
        /// The false branch is the exact inverse of the true branch.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true )
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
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

        public static bool ParseJsonObject( string jsonString, out Response deserializedObject, bool isShorten = true )
        {
            IDictionary dict = Json.Deserialize( jsonString ) as IDictionary;
            // Non-object or empty input gives a default Response and false, matching what an
            // encoded null Response ("{}") parses back to.
            if ( dict == null || dict.Count == 0 )
            {
                deserializedObject = new Response();
                return false;
            }
            return ParseJsonObject( dict, out deserializedObject, isShorten );
        }
        /// <summary>
        /// Always returns true once given a dictionary; absent keys get whatever
        /// BaseJsonDeserializer returns for them, so success does not mean every field was present.
        /// The two branches differ only in the keys from GetConvertDictionary and must stay in step
        /// with the encoder below.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Response deserializedObject, bool isShorten = true )
        {
            deserializedObject = new Response();
            if ( isShorten )
            {
                // Enums are read by ParseEnum, matching the encoder, which writes them with
                // Enum.ToString as names, or as the number when the value has no name.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>( d, "ErrorCode" );
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>( d, "ResultMoney" );
				deserializedObject.SellCardSlot = BaseJsonDeserializer.ParseArray<int>( d, "SellCardSlot" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>( d, "B" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "A" );
				// Each mission entry is parsed by UserMissionInfo's own converter, with isShorten
				// passed on so that nested keys follow the same spelling as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>( d, "ErrorCode" );
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>( d, "ResultMoney" );
				deserializedObject.SellCardSlot = BaseJsonDeserializer.ParseArray<int>( d, "SellCardSlot" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseErrorCode>( d, "BaseErrorCode" );
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "MessageArg" );
				// The full-name branch also passes isShorten, here false, so nested mission
				// entries are read with full names too.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered" );
            }
            return true;
        }

        public static string EncodeJsonString( Response deserializedObject, bool isShorten = true )
        {
            return Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
        }
        public static Dictionary<string, object> EncodeJsonObject( Response deserializedObject, bool isShorten = true )
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null Response encodes as an empty object, which the text overload of
            // ParseJsonObject reports as false.
            if ( deserializedObject == null )
            {
                return d;
            }
            if ( isShorten )
            {
                d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
                d.Add( "ResultMoney", deserializedObject.ResultMoney.ToString( CultureInfo.InvariantCulture ) );
                // The int array goes through BaseJsonDeserializer.EncodeArray without a per-item
                // encoder, unlike the mission list further down.
                d.Add( "SellCardSlot", BaseJsonDeserializer.EncodeArray( deserializedObject.SellCardSlot ) );
				// Null strings are omitted rather than written as JSON null; ServicePath,
				// MessageKey and MessageArg all follow this rule.
				if(deserializedObject.ServicePath != null)
				{
					d.Add( "P", deserializedObject.ServicePath );
				}
                // Longs are written as invariant-culture strings, so a latency of 120 is sent as
                // "120" regardless of the current culture.
                d.Add( "L", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "D", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "T", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "R", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                // The bool becomes the string "True" or "False", not a JSON boolean.
                d.Add( "U", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "B", deserializedObject.BaseErrorCode.ToString() );
				if(deserializedObject.MessageKey != null)
				{
					d.Add( "K", deserializedObject.MessageKey );
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add( "A", deserializedObject.MessageArg );
				}
                // Each UserMissionInfo is encoded by its own EncodeJsonObject with the same
                // isShorten, which keeps nested keys consistent with ParseJsonObject. The "M" key
                // is added even when the list is null, holding whatever EncodeArray returns for
                // it.
                d.Add( "M", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            else
            {
                d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
                d.Add( "ResultMoney", deserializedObject.ResultMoney.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "SellCardSlot", BaseJsonDeserializer.EncodeArray( deserializedObject.SellCardSlot ) );
				if(deserializedObject.ServicePath != null)
				{
					d.Add( "ServicePath", deserializedObject.ServicePath );
				}
                d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString( CultureInfo.InvariantCulture ) );
                d.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );
				if(deserializedObject.MessageKey != null)
				{
					d.Add( "MessageKey", deserializedObject.MessageKey );
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add( "MessageArg", deserializedObject.MessageArg );
				}
                d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString( CultureInfo.InvariantCulture ) );
            }
            return d;
        }
    }
}
