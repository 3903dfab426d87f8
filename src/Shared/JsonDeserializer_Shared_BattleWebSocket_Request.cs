/*
 * Converts a battle websocket request between its object form and JSON text or a MiniJSON-style
 * dictionary, in either of two key spellings. The string parser deserializes with MiniJSON and
 * hands the resulting dictionary to the dictionary parser. The encoder builds a dictionary that
 * the string encoder then serializes. The isShorten flag picks the spelling, but only four fields
 * (RequestTimeMs, VersionTimeMs, LoginId, SessionId) have one-letter keys, and
 * GetConvertDictionary lists exactly those four. Every other field uses its full name in both
 * modes, so a short-mode payload still carries keys such as BattleId and EliteWait.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
    public static class JsonDeserializer_Shared_BattleWebSocket_Request
    {
        /// <summary>
        /// Hands back the service name constant declared on the request type itself rather than a
        /// literal kept here.
        /// </summary>
        public static string GetServiceName ()
        {
            return BattleWebSocket.Request.ServiceName;
        }

        /// <summary>
        /// Returns a fresh dictionary on each call, so callers may change it freely; with the flag
        /// set it maps full names to short keys (RequestTimeMs to R), and with it cleared it maps
        /// the other way (R to RequestTimeMs).
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary (
            bool isPropertyToShorten = true)
        {
            var dict = new Dictionary<string, string> ();

            if (isPropertyToShorten) {
                dict.Add ("RequestTimeMs", "R");
                dict.Add ("VersionTimeMs", "V");
                dict.Add ("LoginId", "L");
                dict.Add ("SessionId", "S");
            } else {
                dict.Add ("R", "RequestTimeMs");
                dict.Add ("V", "VersionTimeMs");
                dict.Add ("L", "LoginId");
                dict.Add ("S", "SessionId");
            }

            return dict;
        }

        /// <summary>
        /// Fails only when MiniJSON yields nothing usable as a dictionary or yields an empty one;
        /// either way the out parameter still receives a new default request, so callers never see
        /// null.
        /// </summary>
        public static bool ParseJsonObject (
            string jsonString,
            out BattleWebSocket.Request deserializedObject,
            bool isShorten = true)
        {
            var dict = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
            if (dict == null || dict.Count == 0) {
                deserializedObject = new BattleWebSocket.Request ();
                return false;    
            }
            // The same isShorten value is passed through, so the text must have been encoded with
            // the matching flag for the shortened fields to be found.
            return ParseJsonObject (dict, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Builds a new request from an already parsed dictionary and reads each field through
        /// BaseJsonDeserializer.ParseValue, which decides how a missing or mistyped key is handled.
        /// </summary>
        public static bool ParseJsonObject (
            IDictionary d,
            out BattleWebSocket.Request deserializedObject,
            bool isShorten = true)
        {
            deserializedObject = new BattleWebSocket.Request ();

            // Both branches read the same keys except R, V, L and S against RequestTimeMs,
            // VersionTimeMs, LoginId and SessionId.
            if (isShorten) {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue <String> (d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue <Int64> (d, "BattleId");
                deserializedObject.LastLogIndex = BaseJsonDeserializer.ParseValue <Int32> (d, "LastLogIndex");
                deserializedObject.EliteWait = BaseJsonDeserializer.ParseValue <Boolean> (d, "EliteWait");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <String> (d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue <String> (d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <Boolean> (d, "IsUserRegistered");
            } else {
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue <String> (d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue <Int64> (d, "BattleId");
                deserializedObject.LastLogIndex = BaseJsonDeserializer.ParseValue <Int32> (d, "LastLogIndex");
                deserializedObject.EliteWait = BaseJsonDeserializer.ParseValue <Boolean> (d, "EliteWait");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue <Int64> (d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <String> (d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue <String> (d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <Boolean> (d, "IsUserRegistered");
            }
            // Unlike the string overload, this one returns true for every dictionary it is given,
            // an empty one included.
            return true;
        }

        public static string EncodeJsonString (
            BattleWebSocket.Request deserializedObject,
            bool isShorten = true)
        {
            // Serializes the dictionary built by EncodeJsonObject, so a null request comes out as
            // an empty JSON object.
            return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
        }

        /// <summary>
        /// Field order and key choice mirror ParseJsonObject, so parsing the output with the same
        /// isShorten value restores the request.
        /// </summary>
        public static Dictionary<string ,object> EncodeJsonObject (
            BattleWebSocket.Request deserializedObject,
            bool isShorten = true)
        {
            var dict = new Dictionary<string, object> ();
            // A null request yields an empty dictionary instead of throwing.
            if (deserializedObject == null) {
                return dict;
            }
            if (isShorten) {
                // Null strings are left out rather than written as null; parsing such output
                // leaves those fields to whatever ParseValue returns for an absent key.
                if (deserializedObject.BattleHashId != null) {
                    dict.Add ("BattleHashId", deserializedObject.BattleHashId);
                }
                // Numbers are written as invariant-culture strings, so BattleId 12345 becomes
                // "12345" whatever the current locale, and no group separators appear.
                dict.Add ("BattleId", deserializedObject.BattleId.ToString (CultureInfo.InvariantCulture));
                dict.Add ("LastLogIndex", deserializedObject.LastLogIndex.ToString (CultureInfo.InvariantCulture));
                // Booleans go out as the strings "True" or "False", not as JSON true or false.
                dict.Add ("EliteWait", deserializedObject.EliteWait.ToString (CultureInfo.InvariantCulture));
                dict.Add ("R", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("V", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    dict.Add ("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    dict.Add ("S", deserializedObject.SessionId);
                }
                dict.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
            } else {
                if (deserializedObject.BattleHashId != null) {
                    dict.Add ("BattleHashId", deserializedObject.BattleHashId);
                }
                dict.Add ("BattleId", deserializedObject.BattleId.ToString (CultureInfo.InvariantCulture));
                dict.Add ("LastLogIndex", deserializedObject.LastLogIndex.ToString (CultureInfo.InvariantCulture));
                dict.Add ("EliteWait", deserializedObject.EliteWait.ToString (CultureInfo.InvariantCulture));
                dict.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
                dict.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    dict.Add ("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    dict.Add ("SessionId", deserializedObject.SessionId);
                }
                dict.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
            }
            return dict;
        }
    }
}
