/*
 * Converts the gacha room poll-log request to and from JSON dictionaries, using the same two-mode
 * key scheme as the join response converter. With isShorten true, only RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId switch to the single-letter keys R, V, L and S, and every
 * other field keeps its full name. GetServiceName forwards the request type's ServiceName constant
 * rather than returning an empty string. The string parser rejects text that is not a non-empty
 * JSON object, the dictionary parser fills a new Request, and the encoder writes scalars as
 * invariant-culture strings and leaves out null strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
    public static class JsonDeserializer_Shared_GachaRoom_PollLog_Request
    {
        //==================================================
        // Get Service Name 
        //==================================================
        public static string GetServiceName()
        {
			// The name lives as a constant on the request type, and this converter only forwards
			// it.
			return Shared.GachaRoom.PollLog.Request.ServiceName;
        }

        //==================================================
        // Get Convert Dictionary
        //==================================================
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                // ProcessTimeMs is read and written by this converter but has no entry here, so it
                // stays "ProcessTimeMs" in both modes. Keep this map in step with the parse and
                // encode branches when keys change.
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                // This is the reverse of the map above, for example "S" back to "SessionId", and
                // the two halves must stay mirror images.
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }

            return convertDictionary;
        }

        //==================================================
        // JSON Paser
        //==================================================
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.PollLog.Request deserializedObject, bool isShorten = true)
        {
            // The as cast gives null for any decoded value that is not a JSON object, which sends
            // such input to the failure branch.
            var jsonObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (jsonObject == null || jsonObject.Count == 0)
            {
                // On failure the caller still receives a default Request rather than null, so only
                // the false return marks the failure.
                deserializedObject = new Shared.GachaRoom.PollLog.Request();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
            }
        }

        //==================================================
        // JSON Object Paser
        //==================================================
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.PollLog.Request deserializedObject, bool isShorten = true)
        {
            // Once a dictionary is given, this overload always returns true. How a missing key is
            // handled is left to the BaseJsonDeserializer helpers.
            deserializedObject = new Shared.GachaRoom.PollLog.Request();

            // The branches differ only in four keys: R, V, L and S in short mode against the full
            // names otherwise.
            if (isShorten)
            {
                deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerId");
                deserializedObject.LastLogIndex = BaseJsonDeserializer.ParseValue<int>(d, "LastLogIndex");
                deserializedObject.EmotionLog = BaseJsonDeserializer.ParseValue<bool>(d, "EmotionLog");
                // Here "R" means RequestTimeMs, not the ResponseTimeMs that "R" names in the join
                // response converter.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                // ProcessTimeMs uses its full key even in short mode, which matches the encoder
                // below.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerId");
                deserializedObject.LastLogIndex = BaseJsonDeserializer.ParseValue<int>(d, "LastLogIndex");
                deserializedObject.EmotionLog = BaseJsonDeserializer.ParseValue<bool>(d, "EmotionLog");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        //==================================================
        // JSON Encoder
        //==================================================
        public static string EncodeJsonString(Shared.GachaRoom.PollLog.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        //==================================================
        // JSON Object Encoder
        //==================================================
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.PollLog.Request deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();

            // A null request encodes as an empty dictionary, which the string parser would reject
            // as empty.
            if (deserializedObject == null)
            {
                return jsonObject;
            }

            if (isShorten)
            {
                // Null strings are left out, so a reader sees no "OwnerId" key at all rather than
                // a null value.
                if (deserializedObject.OwnerId != null)
                {
                    jsonObject.Add("OwnerId", deserializedObject.OwnerId );
                }

                // Scalars become invariant-culture strings. For example, LastLogIndex 42 gives
                // "42" and EmotionLog false gives "False".
                jsonObject.Add("LastLogIndex", deserializedObject.LastLogIndex.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("EmotionLog", deserializedObject.EmotionLog.ToString(CultureInfo.InvariantCulture));
                // The long time values are also written as plain digits without locale grouping,
                // under the short keys R and V.
                jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                // LoginId and SessionId are omitted when null, so no "L" or "S" key appears in the
                // output.
                if (deserializedObject.LoginId != null)
                {
                    jsonObject.Add("L", deserializedObject.LoginId );
                }

                if (deserializedObject.SessionId != null)
                {
                    jsonObject.Add("S", deserializedObject.SessionId );
                }

                // Each key in a branch must be distinct, because Dictionary.Add throws on a
                // repeated key.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // This mirrors the short branch, with full names for the four keys that have short
                // forms.
                if (deserializedObject.OwnerId != null)
                {
                    jsonObject.Add("OwnerId", deserializedObject.OwnerId );
                }

                jsonObject.Add("LastLogIndex", deserializedObject.LastLogIndex.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("EmotionLog", deserializedObject.EmotionLog.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.LoginId != null)
                {
                    jsonObject.Add("LoginId", deserializedObject.LoginId );
                }

                if (deserializedObject.SessionId != null)
                {
                    jsonObject.Add("SessionId", deserializedObject.SessionId );
                }

                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return jsonObject;
        }
    }
}
