/*
 * Maps a Shared.CheatStat.Response to and from MiniJSON data, including two nested objects and an
 * array of mission infos. As in the request files, a flag switches between compact letters and
 * full property names. Here the letters cover ten common response fields and mean different things
 * than in the requests: "L" is RequestLatency and "R" is ResponseTimeMs. Nested values are handed
 * to their own JsonDeserializer_Shared_DataClass_* classes with the same flag, so one message uses
 * one key style all the way down.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared.CheatStat;

namespace Shared
{
    public static class JsonDeserializer_Shared_CheatStat_Response
    {
        /// <summary>
        /// Returns an empty string, unlike the request classes, which read a ServiceName constant.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Pairs the ten compact letters with their property names, full to short when true and
        /// reversed when false. ErrorCode, Type, Value, TimeStatInfo, LevelUpInfo and
        /// IsUserRegistered have no letter. Because the letters are reused across message types
        /// with other meanings, this map applies only to Response data. Adding an entry needs a
        /// letter unused in this map, or Dictionary.Add throws.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            if ( isPropertyToShorten )
            {
                d.Add("ServicePath", "P");
                d.Add("RequestLatency", "L");
                d.Add("ProcessDelayMs", "D");
                d.Add("ProcessTimeMs", "T");
                d.Add("ResponseTimeMs", "R");
                d.Add("NeedUpdateAsset", "U");
                d.Add("BaseErrorCode", "B");
                d.Add("MessageKey", "K");
                d.Add("MessageArg", "A");
                d.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                d.Add("P", "ServicePath");
                d.Add("L", "RequestLatency");
                d.Add("D", "ProcessDelayMs");
                d.Add("T", "ProcessTimeMs");
                d.Add("R", "ResponseTimeMs");
                d.Add("U", "NeedUpdateAsset");
                d.Add("B", "BaseErrorCode");
                d.Add("K", "MessageKey");
                d.Add("A", "MessageArg");
                d.Add("M", "UpdatedMissionInfos");
            }

            return( d );
        }

        /// <summary>
        /// Sets a default Response and returns false when the text is not a non-empty JSON object.
        /// Otherwise it returns what the dictionary overload returns.
        /// </summary>
        public static bool ParseJsonObject( string jsonString, out Shared.CheatStat.Response deserializedObject , bool isShorten = true )
        {
            IDictionary jsonObject = MiniJSON.Json.Deserialize( jsonString ) as IDictionary;

            if ( jsonObject == null || jsonObject.Count == 0 )
            {
                deserializedObject = new Shared.CheatStat.Response();
                return( false );
            }

            return( ParseJsonObject( jsonObject, out deserializedObject , isShorten ) );
        }

        /// <summary>
        /// Fills a new Response and always returns true. In compact mode the ten mapped fields use
        /// their letters and the rest use full names. In full mode every key is the property name.
        /// </summary>
        public static bool ParseJsonObject( IDictionary d, out Shared.CheatStat.Response deserializedObject , bool isShorten = true )
        {
            deserializedObject = new Shared.CheatStat.Response();

            if ( isShorten )
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.ErrorCode>( d, "ErrorCode" );
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.CheatType>( d, "Type" );
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int64>( d, "Value" );
                // ParseClass and ParseArray receive the nested type's ParseJsonObject as a
                // delegate plus isShorten, so nested objects are decoded with the same key style
                // as the outer one.
                deserializedObject.TimeStatInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>( d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject );
                deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.LevelUpInfo>( d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject );
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>( d, "P" );
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>( d, "L" );
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "D" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "T" );
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "U" );
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "B" );
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>( d, "K" );
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>( d, "A" );
                // The mission info array is read from "M" in compact mode and
                // "UpdatedMissionInfos" otherwise. Each element goes through the UserMissionInfo
                // deserializer.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.ErrorCode>( d, "ErrorCode" );
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatStat.CheatType>( d, "Type" );
                deserializedObject.Value = BaseJsonDeserializer.ParseValue<System.Int64>( d, "Value" );
                deserializedObject.TimeStatInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>( d, "TimeStatInfo", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject );
                deserializedObject.LevelUpInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.LevelUpInfo>( d, "LevelUpInfo", isShorten, JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject );
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>( d, "ServicePath" );
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>( d, "RequestLatency" );
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessDelayMs" );
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ResponseTimeMs" );
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "NeedUpdateAsset" );
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "BaseErrorCode" );
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>( d, "MessageKey" );
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>( d, "MessageArg" );
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
            }

            return( true );
        }

        /// <summary>
        /// Serialises the dictionary from EncodeJsonObject with MiniJSON, so the string and
        /// dictionary forms always match.
        /// </summary>
        public static string EncodeJsonString( Shared.CheatStat.Response deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> jsonData = EncodeJsonObject( deserializedObject , isShorten );
            return( MiniJSON.Json.Serialize( jsonData ) );
        }

        /// <summary>
        /// A null response gives an empty dictionary. Scalars become invariant-culture strings, so
        /// a RequestLatency of 42 is written as "L":"42" in compact mode. Enums are written by name
        /// and bools as "True" or "False".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject( Shared.CheatStat.Response deserializedObject , bool isShorten = true )
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            if ( deserializedObject == null )
            {
                return( d );
            }

            if ( isShorten )
            {
                d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
                d.Add( "Type", deserializedObject.Type.ToString() );
                d.Add( "Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture) );

                // TimeStatInfo and LevelUpInfo are written only when set, each as a nested
                // dictionary from its own encoder with the same isShorten.
                if ( deserializedObject.TimeStatInfo != null )
                {
                    d.Add( "TimeStatInfo", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject( deserializedObject.TimeStatInfo, isShorten ) );
                }

                if ( deserializedObject.LevelUpInfo != null )
                {
                    d.Add( "LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject( deserializedObject.LevelUpInfo, isShorten ) );
                }

                // ServicePath, MessageKey and MessageArg are skipped when null, so their keys are
                // absent rather than null.
                if ( deserializedObject.ServicePath != null )
                {
                    d.Add( "P", deserializedObject.ServicePath );
                }
                d.Add( "L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture) );
                d.Add( "D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture) );
                d.Add( "B", deserializedObject.BaseErrorCode.ToString() );

                if ( deserializedObject.MessageKey != null )
                {
                    d.Add( "K", deserializedObject.MessageKey );
                }

                if ( deserializedObject.MessageArg != null )
                {
                    d.Add( "A", deserializedObject.MessageArg );
                }

                // Unlike the nested objects above, the mission array key is added with no null
                // check. What a null list turns into is left to EncodeArray.
                d.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
            }
            else
            {
                // Full-name branch: the same fields in the same order as the compact branch, with
                // every key spelled out.
                d.Add( "ErrorCode", deserializedObject.ErrorCode.ToString() );
                d.Add( "Type", deserializedObject.Type.ToString() );
                d.Add( "Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture) );

                if ( deserializedObject.TimeStatInfo != null )
                {
                    d.Add( "TimeStatInfo", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject( deserializedObject.TimeStatInfo, isShorten ) );
                }

                if ( deserializedObject.LevelUpInfo != null )
                {
                    d.Add( "LevelUpInfo", JsonDeserializer_Shared_DataClass_LevelUpInfo.EncodeJsonObject( deserializedObject.LevelUpInfo, isShorten ) );
                }

                if ( deserializedObject.ServicePath != null )
                {
                    d.Add( "ServicePath", deserializedObject.ServicePath );
                }
                d.Add( "RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture) );
                d.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture) );
                d.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString() );

                if ( deserializedObject.MessageKey != null )
                {
                    d.Add( "MessageKey", deserializedObject.MessageKey );
                }

                if ( deserializedObject.MessageArg != null )
                {
                    d.Add( "MessageArg", deserializedObject.MessageArg );
                }

                // Elements are encoded by the UserMissionInfo encoder with the same flag, matching
                // the ParseArray call in ParseJsonObject.
                d.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>( deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject ) );
                d.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture) );
            }

            return( d );
        }
    }
}
