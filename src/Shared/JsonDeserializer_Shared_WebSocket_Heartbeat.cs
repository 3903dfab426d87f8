/*
 * Converts Heartbeat messages, made of a LoginId, a BattleHashId and a BattleId, to and from JSON
 * text through MiniJSON. Text is parsed into a dictionary, checked for being a non-empty object,
 * then read field by field with BaseJsonDeserializer.ParseValue. Encoding builds a dictionary with
 * the same three key names and serializes it. Null strings are dropped on encode, but BattleId is
 * written unconditionally. As a result, a non-null heartbeat encodes to at least one key and
 * passes the empty check when parsed back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_WebSocket_Heartbeat
    {
        public static string GetServiceName() { return String.Empty; }
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                // 変換対象外のため空
            }
            else
            {
                // 変換対象外のため空
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.WebSocket.Heartbeat deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A non-object or empty JSON object fails here, with a default Heartbeat in the out
            // value.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.WebSocket.Heartbeat();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.WebSocket.Heartbeat deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.WebSocket.Heartbeat();

            if (isShorten == true)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                // BattleId is requested as long, but the encoder writes it as a string.
                // ParseValue<long> must therefore accept string input for a round trip to give
                // back the same number.
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.WebSocket.Heartbeat deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.WebSocket.Heartbeat deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // A null LoginId or BattleHashId leaves its key out rather than writing a JSON
                // null.
                if (deserializedObject.LoginId != null) { dic.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.BattleHashId != null) { dic.Add("BattleHashId", deserializedObject.BattleHashId); }
                // BattleId is added even when zero, formatted with the invariant culture, so
                // 5000000000 becomes "5000000000".
                dic.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.LoginId != null) { dic.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.BattleHashId != null) { dic.Add("BattleHashId", deserializedObject.BattleHashId); }
                dic.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
