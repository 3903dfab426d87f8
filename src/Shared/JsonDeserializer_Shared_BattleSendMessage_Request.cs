/*
 * Converts a BattleSendMessage request between its object form and MiniJSON dictionaries or JSON
 * text, using full or shortened keys. Decoding goes from text to dictionary in
 * ParseJsonObject(string), and the dictionary overload then copies each field into a new request.
 * Encoding builds a dictionary in EncodeJsonObject, and EncodeJsonString turns that dictionary
 * into text. Compared with the other request types, the field set adds a free-text Message. The
 * shortening pairs in GetConvertDictionary must match the literal keys used in both parsing and
 * encoding. Nothing is cached between calls.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleSendMessage_Request
	{
        // サーバー名
        public static string GetServiceName()
        {
            // Returns the service name declared on the request type rather than a local copy.
            return Shared.BattleSendMessage.Request.ServiceName;
        }

        // フィールドと名称の辞書．省略フィールドなどで使用．
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // フィールドと名称の辞書．省略フィールドなどで使用．
            var Shorten_Table = new Dictionary<string, string>();
            // Only RequestTimeMs, VersionTimeMs, LoginId and SessionId get short keys;
            // BattleHashId, BattleId, Message, ProcessTimeMs and IsUserRegistered are written the
            // same way in both styles. Adding the same key twice would make Dictionary.Add throw.
            if (isPropertyToShorten)
            {
                Shorten_Table.Add("RequestTimeMs", "R");
                Shorten_Table.Add("VersionTimeMs", "V");
                Shorten_Table.Add("LoginId", "L");
                Shorten_Table.Add("SessionId", "S");
            }
            else
            {
                // The reverse table, short key to field name; for example, "S" maps to
                // "SessionId". It must mirror the table above pair for pair.
                Shorten_Table.Add("R", "RequestTimeMs");
                Shorten_Table.Add("V", "VersionTimeMs");
                Shorten_Table.Add("L", "LoginId");
                Shorten_Table.Add("S", "SessionId");
            }
            return Shorten_Table;
        }

        // Json文字列からオブジェクトを生成．
        public static bool ParseJsonObject(string jsonString, out Shared.BattleSendMessage.Request deserializedObject, bool isShorten = true)
        {
            // Json文字列から辞書型にデコード．
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A non-object decode result becomes null through the as-cast, and an empty object is
            // rejected as well, so both cases return false with a default request.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.BattleSendMessage.Request();
                return false;
            }
            // 辞書型からオブジェクトを生成．
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        // 辞書型からオブジェクトを生成．
        public static bool ParseJsonObject(IDictionary d, out Shared.BattleSendMessage.Request deserializedObject, bool isShorten = true)
        {
            // A new request is assigned before any work because the caller always receives one.
            // This overload returns true regardless of which keys are present.
            deserializedObject = new Shared.BattleSendMessage.Request();

            // Message is never shortened, so it is read under "Message" in both branches; only the
            // four header fields switch to R, V, L and S.
            if (isShorten) {

                // フィールドを1つずつ処理．
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            } else {

                // フィールドを1つずつ処理．
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }

            return true;
        }

        // オブジェクトからJson文字列を生成．
        public static string EncodeJsonString(Shared.BattleSendMessage.Request deserializedObject, bool isShorten = true) {
            // オブジェクトを辞書型にエンコードしてからJson文字列に変換．
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // オブジェクトを辞書型にエンコード．
        public static Dictionary<string, object> EncodeJsonObject(Shared.BattleSendMessage.Request deserializedObject, bool isShorten = true) {
            var d = new Dictionary<string, object>();
            // A null request produces an empty dictionary, which serializes to an empty JSON
            // object.
            if (deserializedObject == null) {
                return d;
            }

            if (isShorten) {

                // Strings are added only when they are not null; value-type fields are always
                // present in the output.
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                // The long is written as invariant-culture text, for example "42", so the output
                // is the same on every device locale.
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
                // A null message adds no key at all, whereas an empty string is still written as
                // an empty value.
                if (deserializedObject.Message != null) {
                    d.Add("Message", deserializedObject.Message);
                }
                // Timestamps go under their short keys here but under the full names in the other
                // branch, so the reader must use the same isShorten value to find them.
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("S", deserializedObject.SessionId);
                }
                // The bool is written as the text "True" or "False", not as a JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            } else {

                // Same fields, order and null rules as above, with every key spelled in full.
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Message != null) {
                    d.Add("Message", deserializedObject.Message);
                }
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }

            return d;
        }

	}
}
