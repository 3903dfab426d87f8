/*
 * Converts an EliteWebSocket message between its object form and MiniJSON dictionaries or JSON
 * text. The message carries two login ids, a battle hash id, a battle id and a Type enum. Parsing
 * goes from text to dictionary and then field by field into a new object; encoding builds a
 * dictionary and serializes it. No field has a short key, so the isShorten flag is accepted like
 * the other serializers' but produces identical keys either way.
 */
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_EliteWebSocket_EliteWebSocket
	{
        // サーバー名
        public static string GetServiceName()
        {
            // Returns an empty string; no service name is supplied for this type.
            return string.Empty;
        }

        // フィールドと名称の辞書．省略フィールドなどで使用．
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // フィールドと名称の辞書．省略フィールドなどで使用．
            var Shorten_Table = new Dictionary<string, string>();
            // The table is empty whichever direction is asked for, because none of these fields
            // has a short key.
            return Shorten_Table;
        }

        // Json文字列からオブジェクトを生成．
        public static bool ParseJsonObject(string jsonString, out Shared.EliteWebSocket.EliteWebSocket deserializedObject, bool isShorten = true)
        {
            // Json文字列から辞書型にデコード．
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A decode result that is not an object, or an empty object, returns false with a
            // default message.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EliteWebSocket.EliteWebSocket();
                return false;
            }
            // 辞書型からオブジェクトを生成．
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        // 辞書型からオブジェクトを生成．
        public static bool ParseJsonObject(IDictionary d, out Shared.EliteWebSocket.EliteWebSocket deserializedObject, bool isShorten = true)
        {
            // The out parameter is created first and is always filled. This overload returns true
            // whichever keys are present.
            deserializedObject = new Shared.EliteWebSocket.EliteWebSocket();

            // Both branches read exactly the same keys, so the flag has no effect on parsing.
            if (isShorten) {

                // フィールドを1つずつ処理．
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                // Type is read by enum name, matching the encoder's ToString output.
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EliteRequestType>(d, "Type");

            } else {

                // フィールドを1つずつ処理．
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
                deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
                deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EliteRequestType>(d, "Type");

            }

            return true;
        }

        // オブジェクトからJson文字列を生成．
        public static string EncodeJsonString(Shared.EliteWebSocket.EliteWebSocket deserializedObject, bool isShorten = true) {
            // オブジェクトを辞書型にエンコードしてからJson文字列に変換．
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // オブジェクトを辞書型にエンコード．
        public static Dictionary<string, object> EncodeJsonObject(Shared.EliteWebSocket.EliteWebSocket deserializedObject, bool isShorten = true) {
            var d = new Dictionary<string, object>();
            // A null message encodes to an empty dictionary, which serializes as an empty JSON
            // object.
            if (deserializedObject == null) {
                return d;
            }

            if (isShorten) {

                // Each of the three string ids is written only when it is not null, so a missing
                // key on the wire can mean a null id.
                if (deserializedObject.LoginId != null) {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.TargetLoginId != null) {
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                // BattleId is always written, as an invariant-culture string such as "42".
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
                // Type is written as the enum member's name, so renaming a member changes the
                // text.
                d.Add("Type", deserializedObject.Type.ToString());

            } else {

                // Identical to the branch above, key for key.
                if (deserializedObject.LoginId != null) {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.TargetLoginId != null) {
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
                if (deserializedObject.BattleHashId != null) {
                    d.Add("BattleHashId", deserializedObject.BattleHashId);
                }
                d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString());

            }

            return d;
        }

	}
}
