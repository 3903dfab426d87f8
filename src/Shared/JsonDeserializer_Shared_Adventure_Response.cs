/*
 * Converts an Adventure.Response object to and from JSON text or a MiniJSON dictionary. Nested
 * adventure, area map, time stat, battle host and mission records are handled by their own
 * JsonDeserializer classes. Parsing runs string, then Json.Deserialize, then the IDictionary
 * overload, then one BaseJsonDeserializer helper per field. Encoding runs object, then
 * EncodeJsonObject, then Json.Serialize. The isShorten flag is passed to every nested call, so a
 * whole tree uses one key style. In short mode only the ten fields listed by GetConvertDictionary
 * switch to one-letter keys; the response-specific fields keep full names in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Adventure_Response 
    {
        public static string GetServiceName()
        {
            
            // No Service Name.
            
            return string.Empty;
        }
        
        /// <summary>
        /// Builds the key map for the ten common response fields. With isPropertyToShorten true,
        /// keys are full names and values are the short ones. With false the map is inverted, so
        /// "L" maps back to "RequestLatency". Fields such as ErrorCode or IsUserRegistered are
        /// absent and keep their names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
				
 // Every short key here is unique, which Dictionary.Add requires. Reusing a letter that is already
 // taken would throw ArgumentException when this method runs.
 dictionary.Add ("ServicePath", "P");
 dictionary.Add ("RequestLatency", "L");
 dictionary.Add ("ProcessDelayMs", "D");
 dictionary.Add ("ProcessTimeMs", "T");
 dictionary.Add ("ResponseTimeMs", "R");
 dictionary.Add ("NeedUpdateAsset", "U");
 dictionary.Add ("BaseErrorCode", "B");
 dictionary.Add ("MessageKey", "K");
 dictionary.Add ("MessageArg", "A");
 dictionary.Add ("UpdatedMissionInfos", "M");
            }
            else
            {
				
 dictionary.Add ("P", "ServicePath");
 dictionary.Add ("L", "RequestLatency");
 dictionary.Add ("D", "ProcessDelayMs");
 dictionary.Add ("T", "ProcessTimeMs");
 dictionary.Add ("R", "ResponseTimeMs");
 dictionary.Add ("U", "NeedUpdateAsset");
 dictionary.Add ("B", "BaseErrorCode");
 dictionary.Add ("K", "MessageKey");
 dictionary.Add ("A", "MessageArg");
 dictionary.Add ("M", "UpdatedMissionInfos");
            }
            
            return dictionary;
        }
        
        /// <summary>Adventure.Response のJsonStringをパースします</summary>
        /// <param name="jsonString">Json string.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(string jsonString, out Shared.Adventure.Response deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Fails for text that is not a JSON object or is an empty object. The out parameter
            // still gets a new Response, so callers never receive null.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Adventure.Response();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        
        /// <summary>Adventure.Response のIDictionaryをパースします</summary>
        /// <param name="d">D.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary d, out Shared.Adventure.Response deserializedObject, bool isShorten = true)
        {
            // Every field is read even when its key is absent, and this overload returns true for
            // any dictionary. A caller can only detect missing data from the resulting field
            // values.
            deserializedObject = new Shared.Adventure.Response();
            if (isShorten)
            {
				
 // ErrorCode is read with ParseEnum to match the encoder, which writes the enum's name with
 // ToString rather than its number.
 deserializedObject.ErrorCode = global::Shared.BaseJsonDeserializer.ParseEnum<global::Shared.Adventure.ErrorCode>(d, "ErrorCode");;
 // Each nested object is parsed by passing the nested type's own ParseJsonObject as a delegate
 // together with isShorten. The child dictionary is therefore read in the same key style as this
 // one.
 deserializedObject.AdventureData = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserAdventureDataSub>(d, "AdventureData", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject);;
 deserializedObject.AreaMapData = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserAreaMapData>(d, "AreaMapData", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);;
 deserializedObject.MapEvenType = global::Shared.BaseJsonDeserializer.ParseEnum<global::MapEventType>(d, "MapEvenType");;
 deserializedObject.MapEvenValue = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "MapEvenValue");;
 deserializedObject.PreEventValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "PreEventValue");;
 deserializedObject.PostEventValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "PostEventValue");;
 deserializedObject.IsBranching = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsBranching");;
 deserializedObject.Sp = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.TimeStatInfo>(d, "Sp", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);;
 deserializedObject.BattleHostInfo = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);;
 // From here through UpdatedMissionInfos the keys are the one-letter names from
 // GetConvertDictionary. They must stay in step with that map and with the "P" to "M" keys written
 // by EncodeJsonObject.
 deserializedObject.ServicePath = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "P");;
 deserializedObject.RequestLatency = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");;
 deserializedObject.ProcessDelayMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");;
 deserializedObject.ProcessTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");;
 deserializedObject.ResponseTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");;
 deserializedObject.NeedUpdateAsset = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");;
 deserializedObject.BaseErrorCode = global::Shared.BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "B");;
 deserializedObject.MessageKey = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "K");;
 deserializedObject.MessageArg = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "A");;
 // The mission list is read with ParseArray, and each element is handed to the UserMissionInfo
 // parser.
 deserializedObject.UpdatedMissionInfos = global::Shared.BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "M", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);;
 // IsUserRegistered has no entry in the convert map, so it is read under its full name in both
 // branches.
 deserializedObject.IsUserRegistered = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");;
            }
            else
            {
				
 // Uses the same field order as the short branch. Only the ten common fields differ, and here they
 // use their full names.
 deserializedObject.ErrorCode = global::Shared.BaseJsonDeserializer.ParseEnum<global::Shared.Adventure.ErrorCode>(d, "ErrorCode");;
 deserializedObject.AdventureData = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserAdventureDataSub>(d, "AdventureData", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject);;
 deserializedObject.AreaMapData = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserAreaMapData>(d, "AreaMapData", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);;
 deserializedObject.MapEvenType = global::Shared.BaseJsonDeserializer.ParseEnum<global::MapEventType>(d, "MapEvenType");;
 deserializedObject.MapEvenValue = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "MapEvenValue");;
 deserializedObject.PreEventValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "PreEventValue");;
 deserializedObject.PostEventValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "PostEventValue");;
 deserializedObject.IsBranching = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsBranching");;
 deserializedObject.Sp = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.TimeStatInfo>(d, "Sp", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);;
 deserializedObject.BattleHostInfo = global::Shared.BaseJsonDeserializer.ParseClass<global::Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);;
 deserializedObject.ServicePath = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");;
 deserializedObject.RequestLatency = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");;
 deserializedObject.ProcessDelayMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");;
 deserializedObject.ProcessTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");;
 deserializedObject.ResponseTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");;
 deserializedObject.NeedUpdateAsset = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");;
 deserializedObject.BaseErrorCode = global::Shared.BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");;
 deserializedObject.MessageKey = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");;
 deserializedObject.MessageArg = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");;
 deserializedObject.UpdatedMissionInfos = global::Shared.BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);;
 deserializedObject.IsUserRegistered = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");;
            }
            
            return true;
        }
        
        /// <summary>Adventure.Response のStringを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(Shared.Adventure.Response deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary from EncodeJsonObject. A null response gives "{}", which
            // the string ParseJsonObject then rejects with false.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>Adventure.Response のIDictionaryを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Adventure.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null response yields an empty dictionary instead of throwing.
            if (deserializedObject == null)
            {
                return d;
            }
            
            if (isShorten)
            {
				
 // Enum fields are written by name, so ParseEnum on the reading side must accept that same name.
 d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				
                // Null nested objects and null strings are left out of the dictionary instead of
                // being written as JSON null, so a reader sees the key as absent.
                if (deserializedObject.AdventureData != null)
                {
					
 d.Add("AdventureData", global::Shared.JsonDeserializer_Shared_DataClass_UserAdventureDataSub.EncodeJsonObject(deserializedObject.AdventureData, isShorten));
                }
				
                if (deserializedObject.AreaMapData != null)
                {
					
 d.Add("AreaMapData", global::Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.AreaMapData, isShorten));
                }
				
 d.Add("MapEvenType", deserializedObject.MapEvenType.ToString());
				
                if (deserializedObject.MapEvenValue != null)
                {
					
 d.Add("MapEvenValue", deserializedObject.MapEvenValue);
                }
				
 // Integers and booleans are written as invariant-culture strings, not JSON numbers or booleans.
 // PreEventValue 42 becomes "42" and IsBranching true becomes "True".
 d.Add("PreEventValue", deserializedObject.PreEventValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("PostEventValue", deserializedObject.PostEventValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("IsBranching", deserializedObject.IsBranching.ToString(CultureInfo.InvariantCulture));
				
                if (deserializedObject.Sp != null)
                {
					
 d.Add("Sp", global::Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten));
                }
				
                if (deserializedObject.BattleHostInfo != null)
                {
					
 d.Add("BattleHostInfo", global::Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                }
				
                if (deserializedObject.ServicePath != null)
                {
					
 d.Add("P", deserializedObject.ServicePath);
                }
				
 // With isShorten, a RequestLatency of 1500 is stored as "L": "1500". The unshortened branch
 // writes the same value under "RequestLatency".
 d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				
 d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				
 d.Add("B", deserializedObject.BaseErrorCode.ToString());
				
                if (deserializedObject.MessageKey != null)
                {
					
 d.Add("K", deserializedObject.MessageKey);
                }
				
                if (deserializedObject.MessageArg != null)
                {
					
 d.Add("A", deserializedObject.MessageArg);
                }
				
 // The mission list is added with no null check here. EncodeArray receives the list as it is and
 // encodes each element with UserMissionInfo.EncodeJsonObject.
 d.Add("M", global::Shared.BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				
 d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
				
 // Uses the same keys and null checks as the short branch, except that the ten common fields use
 // their full names.
 d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				
                if (deserializedObject.AdventureData != null)
                {
					
 d.Add("AdventureData", global::Shared.JsonDeserializer_Shared_DataClass_UserAdventureDataSub.EncodeJsonObject(deserializedObject.AdventureData, isShorten));
                }
				
                if (deserializedObject.AreaMapData != null)
                {
					
 d.Add("AreaMapData", global::Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.AreaMapData, isShorten));
                }
				
 d.Add("MapEvenType", deserializedObject.MapEvenType.ToString());
				
                if (deserializedObject.MapEvenValue != null)
                {
					
 d.Add("MapEvenValue", deserializedObject.MapEvenValue);
                }
				
 d.Add("PreEventValue", deserializedObject.PreEventValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("PostEventValue", deserializedObject.PostEventValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("IsBranching", deserializedObject.IsBranching.ToString(CultureInfo.InvariantCulture));
				
                if (deserializedObject.Sp != null)
                {
					
 d.Add("Sp", global::Shared.JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten));
                }
				
                if (deserializedObject.BattleHostInfo != null)
                {
					
 d.Add("BattleHostInfo", global::Shared.JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
                }
				
                if (deserializedObject.ServicePath != null)
                {
					
 d.Add("ServicePath", deserializedObject.ServicePath);
                }
				
 d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				
 d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				
 d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				
                if (deserializedObject.MessageKey != null)
                {
					
 d.Add("MessageKey", deserializedObject.MessageKey);
                }
				
                if (deserializedObject.MessageArg != null)
                {
					
 d.Add("MessageArg", deserializedObject.MessageArg);
                }
				
 d.Add("UpdatedMissionInfos", global::Shared.BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				
 d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            
            return d;
        }
    }
}
