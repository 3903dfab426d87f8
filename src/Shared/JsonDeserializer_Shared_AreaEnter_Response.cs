/*
 * Converts an area-enter Response to and from MiniJSON data in two key modes, full names or
 * shortened envelope keys. Reading goes from a JSON string through Json.Deserialize to an
 * IDictionary, and then field by field through BaseJsonDeserializer, which hands nested objects
 * and the mission list to the JsonDeserializer classes of their own types. Writing runs the same
 * way in reverse: EncodeJsonObject builds a Dictionary<string, object>, nesting the dictionaries
 * that the other classes' EncodeJsonObject methods return, and EncodeJsonString serializes the
 * result. The class keeps no state; the only thing carried between calls is the isShorten flag,
 * which the writer and the reader must set to the same value for every level of the tree.
 * GetConvertDictionary gives the same envelope renaming as a standalone key map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.AreaEnter;
using Shared.DataClass;
using MiniJSON;

namespace Shared
{
    /// <summary>
    /// Maps an area-enter response to and from JSON; nested objects and the mission list go through
    /// their own JsonDeserializer classes with the same isShorten flag.
    /// </summary>
    public static class JsonDeserializer_Shared_AreaEnter_Response
    {
        /// <summary>
        /// The response has no service name of its own; it goes back under the request's service.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Short names here cover only the response envelope and the mission list; the
        /// area-specific fields are never shortened.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on each call, so a caller can add to or edit the returned
            // map without changing what later calls return.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Both branches hold the same ten pairs, one the reverse of the other; for example
            // "ResponseTimeMs" maps to "R" here and "R" maps back to "ResponseTimeMs" below, so
            // adding a key means adding it in both branches.
            if (isPropertyToShorten)
            {
                // "L" and "R" mean RequestLatency and ResponseTimeMs here, but LoginId and
                // RequestTimeMs in the request map, so the two maps must not be merged or swapped.
                dict.Add("ServicePath", "P");
                // Dictionary.Add throws on a duplicate key, so each full name may appear only once
                // in this branch; a second entry for the same full name would make every call with
                // true throw.
                dict.Add("RequestLatency", "L");
                dict.Add("ProcessDelayMs", "D");
                dict.Add("ProcessTimeMs", "T");
                dict.Add("ResponseTimeMs", "R");
                dict.Add("NeedUpdateAsset", "U");
                // Only the key is renamed here; the value of BaseErrorCode is still written as an
                // enum member name.
                dict.Add("BaseErrorCode", "B");
                dict.Add("MessageKey", "K");
                dict.Add("MessageArg", "A");
                // The mission list shortens to "M", so nested UserMissionInfo objects rely on
                // their own class for inner key names.
                dict.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // In this reverse branch the short names become keys, so two fields given the same
                // short letter would throw here on every call with false, even if the forward
                // branch still built without error.
                dict.Add("P", "ServicePath");
                dict.Add("L", "RequestLatency");
                dict.Add("D", "ProcessDelayMs");
                dict.Add("T", "ProcessTimeMs");
                dict.Add("R", "ResponseTimeMs");
                dict.Add("U", "NeedUpdateAsset");
                dict.Add("B", "BaseErrorCode");
                dict.Add("K", "MessageKey");
                dict.Add("A", "MessageArg");
                dict.Add("M", "UpdatedMissionInfos");
            }
            // The map covers only the envelope keys and "M"; area fields such as "Cash" or
            // "UserAreaMapData" have no entry and keep their names in both modes.
            return dict;
        }

		//search_tag_json_deserializer_parseJsonObject
        public static bool ParseJsonObject(string jsonString, out Shared.AreaEnter.Response deserializedObject, bool isShorten = true)
        {
            // A string that is not a JSON object, or is an empty object, yields an empty response
            // and false.
            var d = Json.Deserialize( jsonString ) as IDictionary;
            // Valid JSON that is not an object, such as "[1,2]" or "42", makes the as-cast give
            // null; "{}" gives a dictionary with Count 0. Both take this branch.
            if( d == null || d.Count == 0 ) {
                // The out parameter must be set on every path, so callers get a fresh default
                // Response, never null, even when false is returned.
                deserializedObject = new Shared.AreaEnter.Response();
                return false;
            }
            // The flag is passed on unchanged, so the string overload and the dictionary overload
            // read keys in the same mode.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true; missing nested objects are left to ParseClass and ParseArray, and
        /// isShorten is passed down so nested keys are read in the same mode.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.AreaEnter.Response deserializedObject, bool isShorten = true)
        {
            // Fields start at the Response defaults, and each line below overwrites one of them.
            // The lookups are by key, so the order of the lines does not affect the result.
            deserializedObject = new Shared.AreaEnter.Response();
            // Only the ten envelope keys differ between the branches; area fields use full names
            // in both, so a key renamed here must be renamed in both branches and in the encoder.
            if (isShorten)
            {
                { deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AreaEnter.ErrorCode>   ( d, "ErrorCode" ); }
                { deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>   ( d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject ); }
                { deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>   ( d, "Cash" ); }
                { deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>   ( d, "FreeCash" ); }
                { deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>   ( d, "UserAreaMapData", isShorten, JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject ); }
                { deserializedObject.IsNewMap = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsNewMap" ); }
                { deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>   ( d, "EventPoint" ); }
                { deserializedObject.EventExist = BaseJsonDeserializer.ParseValue<bool>   ( d, "EventExist" ); }
                { deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>   ( d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject ); }
                { deserializedObject.DailyZoneInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.DailyZoneEnterCountInfo>   ( d, "DailyZoneInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject ); }
                { deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>   ( d, "P" ); }
                { deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>   ( d, "L" ); }
                { deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>   ( d, "D" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "T" ); }
                { deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "R" ); }
                { deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>   ( d, "U" ); }
                { deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>   ( d, "B" ); }
                { deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>   ( d, "K" ); }
                { deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>   ( d, "A" ); }
                { deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>   ( d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            else
            {
                { deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AreaEnter.ErrorCode>   ( d, "ErrorCode" ); }
                { deserializedObject.Sp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>   ( d, "Sp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject ); }
                { deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>   ( d, "Cash" ); }
                { deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>   ( d, "FreeCash" ); }
                { deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>   ( d, "UserAreaMapData", isShorten, JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject ); }
                { deserializedObject.IsNewMap = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsNewMap" ); }
                { deserializedObject.EventPoint = BaseJsonDeserializer.ParseValue<long>   ( d, "EventPoint" ); }
                { deserializedObject.EventExist = BaseJsonDeserializer.ParseValue<bool>   ( d, "EventExist" ); }
                { deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>   ( d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject ); }
                { deserializedObject.DailyZoneInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.DailyZoneEnterCountInfo>   ( d, "DailyZoneInfo", isShorten, JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject ); }
                { deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>   ( d, "ServicePath" ); }
                { deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>   ( d, "RequestLatency" ); }
                { deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessDelayMs" ); }
                { deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ProcessTimeMs" ); }
                { deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>   ( d, "ResponseTimeMs" ); }
                { deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>   ( d, "NeedUpdateAsset" ); }
                { deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>   ( d, "BaseErrorCode" ); }
                { deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>   ( d, "MessageKey" ); }
                { deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>   ( d, "MessageArg" ); }
                { deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>   ( d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject ); }
                { deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>   ( d, "IsUserRegistered" ); }
            }
            // Success only means the dictionary was walked; ErrorCode and BaseErrorCode carry the
            // server's outcome.
            return true;
        }

        //search_tag_json_deserializer_encodeJsonString
        public static string EncodeJsonString(Shared.AreaEnter.Response deserializedObject, bool isShorten = true)
        {
            // A string made here with a given isShorten can be passed to ParseJsonObject(string)
            // with the same flag to rebuild the response, including the nested objects that were
            // encoded.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null response encodes as an empty dictionary; nested objects are encoded with the same
        /// isShorten so a reader using one flag can parse the whole tree.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.AreaEnter.Response deserializedObject, bool isShorten = true)
        {
            // Dictionary.Add throws on a repeated key, so every key within one branch must stay
            // distinct; in the shortened branch that includes the single letters next to names
            // such as "Cash".
            var d = new Dictionary<string, object>();
            // EncodeJsonString turns this empty dictionary into "{}", and ParseJsonObject(string)
            // sees Count 0 and returns false.
            if (deserializedObject == null) { return d; }
            // Numbers and bools are written as invariant-culture strings; enums are written by
            // name, so renaming an enum member changes the wire value.
            if (isShorten)
            {
                { d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); }
                // Null nested objects are omitted rather than written as null, so a reader sees
                // the key as absent.
                if( deserializedObject.Sp != null )
                {
                    { d.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten)); }
                }
                { d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture)); }
                // UserAreaMapData becomes a nested JSON object built by its own class, which
                // decides its inner key names from the isShorten value passed here.
                if( deserializedObject.UserAreaMapData != null )
                {
                    { d.Add("UserAreaMapData", JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten)); }
                }
                { d.Add("IsNewMap", deserializedObject.IsNewMap.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("EventPoint", deserializedObject.EventPoint.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("EventExist", deserializedObject.EventExist.ToString(CultureInfo.InvariantCulture)); }
                // BattleHostInfo is encoded by its own class under the same flag; its inner keys
                // are not covered by this class's convert map.
                if( deserializedObject.BattleHostInfo != null )
                {
                    { d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten)); }
                }
                // DailyZoneInfo is written under the key "DailyZoneInfo" in both modes, and the
                // parser reads that same key back through ParseClass.
                if( deserializedObject.DailyZoneInfo != null )
                {
                    { d.Add("DailyZoneInfo", JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject(deserializedObject.DailyZoneInfo, isShorten)); }
                }
                // A null ServicePath is left out; a parsed response then has ServicePath null
                // again, so the field survives a round trip.
                if( deserializedObject.ServicePath != null )
                {
                    { d.Add("P", deserializedObject.ServicePath); }
                }
                { d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("B", deserializedObject.BaseErrorCode.ToString()); }
                // MessageKey and MessageArg are written only when set, so an error with no message
                // produces neither key.
                if( deserializedObject.MessageKey != null )
                {
                    { d.Add("K", deserializedObject.MessageKey); }
                }
                // MessageArg is checked apart from MessageKey, so a response can carry "A" without
                // "K" or "K" without "A".
                if( deserializedObject.MessageArg != null )
                {
                    { d.Add("A", deserializedObject.MessageArg); }
                }
                { d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); }
                // The full-name branch repeats the same null checks in the same order as the
                // shortened one; only the envelope key strings differ, such as "ServicePath" here
                // against "P" above.
                if( deserializedObject.Sp != null )
                {
                    { d.Add("Sp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Sp, isShorten)); }
                }
                { d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture)); }
                // Even with full names, the flag passed to the nested encoder stays false here, so
                // inner keys also come out in full form.
                if( deserializedObject.UserAreaMapData != null )
                {
                    { d.Add("UserAreaMapData", JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten)); }
                }
                { d.Add("IsNewMap", deserializedObject.IsNewMap.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("EventPoint", deserializedObject.EventPoint.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("EventExist", deserializedObject.EventExist.ToString(CultureInfo.InvariantCulture)); }
                // The key string here must match the one the dictionary overload of
                // ParseJsonObject uses in its full-name branch, or the field is written but never
                // read back.
                if( deserializedObject.BattleHostInfo != null )
                {
                    { d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten)); }
                }
                // As in the shortened branch, a null DailyZoneInfo produces no key at all rather
                // than an empty nested object.
                if( deserializedObject.DailyZoneInfo != null )
                {
                    { d.Add("DailyZoneInfo", JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.EncodeJsonObject(deserializedObject.DailyZoneInfo, isShorten)); }
                }
                // In this mode the envelope keys use the names from the reverse convert map, for
                // example "ServicePath" where the shortened form writes "P".
                if( deserializedObject.ServicePath != null )
                {
                    { d.Add("ServicePath", deserializedObject.ServicePath); }
                }
                { d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); }
                { d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString()); }
                // A null MessageKey leaves out the "MessageKey" key entirely, so this mode's
                // output has the same set of present keys as the shortened one, only with longer
                // names.
                if( deserializedObject.MessageKey != null )
                {
                    { d.Add("MessageKey", deserializedObject.MessageKey); }
                }
                // Like MessageKey, a null MessageArg adds nothing here, and this check does not
                // depend on whether MessageKey was written.
                if( deserializedObject.MessageArg != null )
                {
                    { d.Add("MessageArg", deserializedObject.MessageArg); }
                }
                { d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); }
                { d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); }
            }
            // The returned dictionary is new on each call and belongs to the caller. Its nested
            // values are the dictionaries built by the other classes, which Json.Serialize writes
            // as JSON objects.
            return d;
        }
    }
}
