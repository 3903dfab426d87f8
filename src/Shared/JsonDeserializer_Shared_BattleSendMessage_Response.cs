/*
 * Converts a BattleSendMessage response between its object form and MiniJSON dictionaries or JSON
 * text, using full or shortened keys. Parsing goes from text to dictionary and then field by field
 * into a new response. Encoding builds a dictionary that EncodeJsonString serializes to text. Two
 * enums are carried by name. The UpdatedMissionInfos list is handed to BaseJsonDeserializer
 * together with the UserMissionInfo serializer's own ParseJsonObject and EncodeJsonObject, so each
 * nested entry goes through that type's rules with the same key style. GetConvertDictionary lists
 * the ten short keys, and they must match the literals used below.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleSendMessage_Response
	{
        // サーバー名
        public static string GetServiceName()
        {
            // Returns an empty string; the response type supplies no service name of its own.
            return string.Empty;
        }

        // フィールドと名称の辞書．省略フィールドなどで使用．
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // フィールドと名称の辞書．省略フィールドなどで使用．
            var Shorten_Table = new Dictionary<string, string>();
            // Ten fields are shortened; ErrorCode and IsUserRegistered are not. Some letters mean
            // something different from the request tables: "L" is RequestLatency here but LoginId
            // in requests, and "R" is ResponseTimeMs here but RequestTimeMs in requests. Tables
            // must therefore not be mixed across message types.
            if (isPropertyToShorten)
            {
                Shorten_Table.Add("ServicePath", "P");
                Shorten_Table.Add("RequestLatency", "L");
                Shorten_Table.Add("ProcessDelayMs", "D");
                Shorten_Table.Add("ProcessTimeMs", "T");
                Shorten_Table.Add("ResponseTimeMs", "R");
                Shorten_Table.Add("NeedUpdateAsset", "U");
                Shorten_Table.Add("BaseErrorCode", "B");
                Shorten_Table.Add("MessageKey", "K");
                Shorten_Table.Add("MessageArg", "A");
                Shorten_Table.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // Reverse mapping, short key to field name; for example, "M" maps back to
                // "UpdatedMissionInfos". Each pair must mirror its partner above.
                Shorten_Table.Add("P", "ServicePath");
                Shorten_Table.Add("L", "RequestLatency");
                Shorten_Table.Add("D", "ProcessDelayMs");
                Shorten_Table.Add("T", "ProcessTimeMs");
                Shorten_Table.Add("R", "ResponseTimeMs");
                Shorten_Table.Add("U", "NeedUpdateAsset");
                Shorten_Table.Add("B", "BaseErrorCode");
                Shorten_Table.Add("K", "MessageKey");
                Shorten_Table.Add("A", "MessageArg");
                Shorten_Table.Add("M", "UpdatedMissionInfos");
            }
            return Shorten_Table;
        }

        // Json文字列からオブジェクトを生成．
        public static bool ParseJsonObject(string jsonString, out Shared.BattleSendMessage.Response deserializedObject, bool isShorten = true)
        {
            // Json文字列から辞書型にデコード．
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Text that is not a JSON object comes out of the as-cast as null, and an empty object
            // is treated the same way: false is returned with a default response.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.BattleSendMessage.Response();
                return false;
            }
            // 辞書型からオブジェクトを生成．
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        // 辞書型からオブジェクトを生成．
        public static bool ParseJsonObject(IDictionary d, out Shared.BattleSendMessage.Response deserializedObject, bool isShorten = true)
        {
            // The response is created first so the out parameter is always set. This overload
            // returns true whichever keys the dictionary holds.
            deserializedObject = new Shared.BattleSendMessage.Response();

            if (isShorten) {

                // フィールドを1つずつ処理．
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSendMessage.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // isShorten is passed down so every mission entry is read with the same key style
                // as the outer object. Each list element is handed to the UserMissionInfo
                // dictionary parser.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            } else {

                // フィールドを1つずつ処理．
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSendMessage.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // The full-key branch still forwards isShorten (false here), so the nested entries
                // are read with full keys too.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }

            return true;
        }

        // オブジェクトからJson文字列を生成．
        public static string EncodeJsonString(Shared.BattleSendMessage.Response deserializedObject, bool isShorten = true) {
            // オブジェクトを辞書型にエンコードしてからJson文字列に変換．
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // オブジェクトを辞書型にエンコード．
        public static Dictionary<string, object> EncodeJsonObject(Shared.BattleSendMessage.Response deserializedObject, bool isShorten = true) {
            var d = new Dictionary<string, object>();
            // A null response encodes to an empty dictionary, which serializes as an empty JSON
            // object.
            if (deserializedObject == null) {
                return d;
            }

            if (isShorten) {

                // Enum ToString writes the member's name, not its number, so renaming a member
                // changes the text that is sent.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.ServicePath != null) {
                    d.Add("P", deserializedObject.ServicePath);
                }
                // Numbers become invariant-culture strings; for example, a latency of 250 is
                // written as "250" whatever the device locale.
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // The bool is written as "True" or "False" text.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // Unlike the string fields, the mission list key is added without a null check.
                // EncodeArray receives the UserMissionInfo encoder and the same isShorten value
                // for the nested entries.
                d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            } else {

                // Same fields, order and rules as the shortened branch, with every key in full.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.ServicePath != null) {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }

            // The keys in the result depend on isShorten, so the reader must use the same setting.
            return d;
        }

	}
}
