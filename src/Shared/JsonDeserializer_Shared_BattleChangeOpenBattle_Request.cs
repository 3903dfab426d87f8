/*
 * Converts a BattleChangeOpenBattle request between its object form and the dictionary and JSON
 * text that MiniJSON reads and writes, using either full or shortened key names. Decoding starts
 * in ParseJsonObject(string), which turns text into a dictionary, and continues in the dictionary
 * overload, which fills a new request one field at a time. Encoding runs the other way, from
 * EncodeJsonString through EncodeJsonObject and back to text. The isShorten flag picks the key
 * style, and GetConvertDictionary exposes the same full-to-short pairs, so the key literals in all
 * three places must stay in step. No state is kept between calls.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleChangeOpenBattle_Request
	{
        // サーバー名
        public static string GetServiceName()
        {
            // Reads the name straight from the request type rather than holding a copy of it here.
            return Shared.BattleChangeOpenBattle.Request.ServiceName;
        }

        // フィールドと名称の辞書．省略フィールドなどで使用．
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // フィールドと名称の辞書．省略フィールドなどで使用．
            var Shorten_Table = new Dictionary<string, string>();
            // True builds a table from field name to short key, and false builds the reverse. Only
            // these four header fields are shortened; every other field keeps its full name in
            // both styles. Dictionary.Add throws on a repeated key, so a duplicate pair here would
            // fail at call time.
            if (isPropertyToShorten)
            {
                Shorten_Table.Add("RequestTimeMs", "R");
                Shorten_Table.Add("VersionTimeMs", "V");
                Shorten_Table.Add("LoginId", "L");
                Shorten_Table.Add("SessionId", "S");
            }
            else
            {
                // Reverse direction: for example, "R" maps back to "RequestTimeMs". Each pair must
                // mirror the one in the branch above.
                Shorten_Table.Add("R", "RequestTimeMs");
                Shorten_Table.Add("V", "VersionTimeMs");
                Shorten_Table.Add("L", "LoginId");
                Shorten_Table.Add("S", "SessionId");
            }
            return Shorten_Table;
        }

        // Json文字列からオブジェクトを生成．
        public static bool ParseJsonObject(string jsonString, out Shared.BattleChangeOpenBattle.Request deserializedObject, bool isShorten = true)
        {
            // Json文字列から辞書型にデコード．
            var d = Json.Deserialize(jsonString) as IDictionary;
            // The as-cast gives null when the text decodes to something other than a JSON object,
            // such as an array or a bare value. An empty object is refused too, so "{}" yields
            // false with a default request.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.BattleChangeOpenBattle.Request();
                return false;
            }
            // 辞書型からオブジェクトを生成．
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        // 辞書型からオブジェクトを生成．
        public static bool ParseJsonObject(IDictionary d, out Shared.BattleChangeOpenBattle.Request deserializedObject, bool isShorten = true)
        {
            // The out parameter is created first so the caller always gets a fresh request. This
            // overload never reports failure: it returns true whichever keys the dictionary holds.
            deserializedObject = new Shared.BattleChangeOpenBattle.Request();

            // The branches differ only in key names. RequestTimeMs, VersionTimeMs, LoginId and
            // SessionId are read from R, V, L and S here, while BattleHashId, BattleId,
            // ProcessTimeMs and IsUserRegistered use their full names in both styles.
            if (isShorten) {

                // フィールドを1つずつ処理．
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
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
        public static string EncodeJsonString(Shared.BattleChangeOpenBattle.Request deserializedObject, bool isShorten = true) {
            // オブジェクトを辞書型にエンコードしてからJson文字列に変換．
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // オブジェクトを辞書型にエンコード．
        public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChangeOpenBattle.Request deserializedObject, bool isShorten = true) {
            var d = new Dictionary<string, object>();
            // A null request encodes to an empty dictionary, which serializes as an empty JSON
            // object instead of throwing.
            if (deserializedObject == null) {
                return d;
            }

            if (isShorten) {

                // Null strings are left out of the output entirely, while the numeric and bool
                // fields are always written.
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                // Numbers are written as strings in the invariant culture so the text does not
                // depend on the device's regional settings; for example, BattleId 1234567 becomes
                // "1234567". The bool further down becomes "True" or "False".
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    d.Add("S", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            } else {

                // Same fields and null rules as the shortened branch, with every key written in
                // full.
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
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

            // The keys follow the chosen style, so the reader must parse with the same isShorten
            // value to find them.
            return d;
        }

	}
}
