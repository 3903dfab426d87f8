/*
 * Converts GachaRoom.PollLog.Response between a typed object and MiniJSON dictionaries or strings,
 * in either a short-key or a full-name style picked by a bool. The string parser deserializes with
 * MiniJSON, rejects anything that is not a non-empty object, and hands the dictionary to the
 * dictionary parser, which fills a new Response. Encoding runs the other way: EncodeJsonString
 * serializes whatever EncodeJsonObject builds. Log entries and mission infos are passed to their
 * own converters with the same flag. GetConvertDictionary exposes the key pairing as data, but
 * neither parse nor encode reads it, because both hard-code their keys in each branch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
    /// <summary>
    /// Converts GachaRoom.PollLog.Response. It shares the common response short keys with the Join
    /// response, plus a GachaRoomLogs array that keeps its full name in both modes.
    /// </summary>
    public static class JsonDeserializer_Shared_GachaRoom_PollLog_Response
    {
        //==================================================
        // Get Service Name 
        //==================================================
        public static string GetServiceName()
        {
			// Message, not a service
			return string.Empty;
        }

        //==================================================
        // Get Convert Dictionary
        //==================================================
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // This map is identical to the Join response map. The two must stay aligned if the
            // shared response fields change.
            var convertDictionary = new Dictionary<string, string>();

            // The flag only picks the direction. Both branches hold the same ten pairs, with the
            // key and value swapped.
            if (isPropertyToShorten)
            {
                // ErrorCode, GachaRoomLogs and IsUserRegistered have no entry, so a lookup of
                // those names finds nothing in either direction.
                convertDictionary.Add("ServicePath", "P");
                convertDictionary.Add("RequestLatency", "L");
                convertDictionary.Add("ProcessDelayMs", "D");
                convertDictionary.Add("ProcessTimeMs", "T");
                convertDictionary.Add("ResponseTimeMs", "R");
                convertDictionary.Add("NeedUpdateAsset", "U");
                convertDictionary.Add("BaseErrorCode", "B");
                convertDictionary.Add("MessageKey", "K");
                convertDictionary.Add("MessageArg", "A");
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // This is the reverse map, so looking up "R" gives "ResponseTimeMs". Each letter
                // appears once, so Add never meets a duplicate here.
                convertDictionary.Add("P", "ServicePath");
                convertDictionary.Add("L", "RequestLatency");
                convertDictionary.Add("D", "ProcessDelayMs");
                convertDictionary.Add("T", "ProcessTimeMs");
                convertDictionary.Add("R", "ResponseTimeMs");
                convertDictionary.Add("U", "NeedUpdateAsset");
                convertDictionary.Add("B", "BaseErrorCode");
                convertDictionary.Add("K", "MessageKey");
                convertDictionary.Add("A", "MessageArg");
                convertDictionary.Add("M", "UpdatedMissionInfos");
            }

            // A new dictionary is built on every call, so a caller can change the returned map
            // without affecting later calls.
            return convertDictionary;
        }

        //==================================================
        // JSON Paser
        //==================================================
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.PollLog.Response deserializedObject, bool isShorten = true)
        {
            // Returns false for non-object or empty JSON. The out value is always a new Response.
            var jsonObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Input "{}" gives an empty dictionary and is rejected by the Count test. Input "[1]"
            // gives a list, so the as-cast yields null.
            if (jsonObject == null || jsonObject.Count == 0)
            {
                // C# requires an out parameter to be assigned on every path, and a new instance
                // also means callers never receive null.
                deserializedObject = new Shared.GachaRoom.PollLog.Response();
                return false;
            }
            else
            {
                // The result of the dictionary overload becomes this method's result, so a
                // non-empty object always returns true.
                return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
            }
        }

        //==================================================
        // JSON Object Paser
        //==================================================
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.PollLog.Response deserializedObject, bool isShorten = true)
        {
            // Every property is assigned from the dictionary. A missing key gives the parser
            // default, and the method still returns true.
            deserializedObject = new Shared.GachaRoom.PollLog.Response();

            // The flag must match how the payload was written. If short keys are read with false,
            // none of the common full-name keys are found, and those fields get the parser's
            // missing-key values.
            if (isShorten)
            {
                // ErrorCode is read under the same key in both branches, so it survives a
                // mismatched flag.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.PollLog.ErrorCode>(d, "ErrorCode");
                // Log entries are parsed with the same isShorten flag, so nested entries must use
                // the same key style as the envelope.
                deserializedObject.GachaRoomLogs = BaseJsonDeserializer.ParseArray<GachaRoomLog>(d, "GachaRoomLogs", isShorten, JsonDeserializer_GachaRoomLog.ParseJsonObject);
                // "R" here is ResponseTimeMs. The request side uses "R" for RequestTimeMs, so a
                // mix-up would parse silently into the wrong field.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                // For example, {"L":"120"} fills RequestLatency in this branch. In the other
                // branch the same value must sit under "RequestLatency".
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered also keeps its full name in both branches, so it is read the
                // same way whatever the flag.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // This branch reads the same thirteen properties in the same order as the short
                // branch. Only the keys of the ten common fields change.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.PollLog.ErrorCode>(d, "ErrorCode");
                deserializedObject.GachaRoomLogs = BaseJsonDeserializer.ParseArray<GachaRoomLog>(d, "GachaRoomLogs", isShorten, JsonDeserializer_GachaRoomLog.ParseJsonObject);
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // Here isShorten is false, so each mission entry is also read with full-name keys.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        //==================================================
        // JSON Encoder
        //==================================================
        public static string EncodeJsonString(Shared.GachaRoom.PollLog.Response deserializedObject, bool isShorten = true)
        {
            // Any key change made in EncodeJsonObject shows up in this output without an edit
            // here.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        //==================================================
        // JSON Object Encoder
        //==================================================
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.PollLog.Response deserializedObject, bool isShorten = true)
        {
            // The values are typed as object because they mix strings, nested dictionaries and
            // whatever EncodeArray returns.
            var jsonObject = new Dictionary<string, object>();

            // A null response yields an empty dictionary, which serializes to "{}".
            if (deserializedObject == null)
            {
                return jsonObject;
            }

            // The same flag goes to the nested log and mission encoders, so the whole tree uses
            // one key style.
            if (isShorten)
            {
                // Enum ToString gives the member name, or the number as text for a value that
                // matches no member.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // The log array is always written, even when it is null. Its null handling rests
                // with EncodeArray.
                jsonObject.Add("GachaRoomLogs", BaseJsonDeserializer.EncodeArray<GachaRoomLog>(deserializedObject.GachaRoomLogs, isShorten, JsonDeserializer_GachaRoomLog.EncodeJsonObject));

                // A null string is omitted, so it reads back the same as a missing key.
                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("P", deserializedObject.ServicePath );
                }

                // Long values are written as JSON strings, not numbers. For example, 1500 becomes
                // "1500", and -5 becomes "-5" under the invariant culture.
                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset is sent as the string "True" or "False". ParseValue<bool> must
                // accept that form for the value to round-trip.
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                // BaseErrorCode is written by name like ErrorCode, but under the letter "B".
                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());

                // Only null is skipped. An empty MessageKey is not null, so it is written as "".
                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("K", deserializedObject.MessageKey );
                }

                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("A", deserializedObject.MessageArg );
                }

                // The mission list goes under the letter "M", while GachaRoomLogs above keeps its
                // full name in both styles.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // The bool is written as the string "True" or "False", always under its full name.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Keep this branch in step with the full-name parse branch. Only the common
                // response fields differ between the two.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Passing isShorten false here makes each log entry encode with its own full-name
                // keys.
                jsonObject.Add("GachaRoomLogs", BaseJsonDeserializer.EncodeArray<GachaRoomLog>(deserializedObject.GachaRoomLogs, isShorten, JsonDeserializer_GachaRoomLog.EncodeJsonObject));

                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("ServicePath", deserializedObject.ServicePath );
                }

                // For example, RequestLatency 120 gives "RequestLatency":"120" here, while the
                // short branch gives "L":"120".
                jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("MessageKey", deserializedObject.MessageKey );
                }

                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("MessageArg", deserializedObject.MessageArg );
                }

                // Unlike the string fields, the mission list is added even when null, just under
                // its full name.
                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            // Every key is added with Add and appears at most once per branch. Adding the same key
            // twice would throw an ArgumentException.
            return jsonObject;
        }
    }
}
