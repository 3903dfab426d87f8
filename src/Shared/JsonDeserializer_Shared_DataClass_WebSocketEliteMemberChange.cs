/*
 * Converts the elite member change message to and from MiniJSON dictionaries and JSON text. The
 * message holds a user battle data object, a nested deck change, a greeting string, a refresh flag
 * and two login ids. The deck is parsed and encoded by the WebSocketEliteDeckChange converter, so
 * the same key layout is used nested here and as a standalone message. Parsing fills a new
 * instance from the dictionary, and encoding builds a map that EncodeJsonString serializes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketEliteMemberChange
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketEliteMemberChange deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Invalid JSON, a non-object value and "{}" all return false, each with a default
            // instance.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketEliteMemberChange();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketEliteMemberChange deserializedObject, bool isShorten = true)
        {
            // The instance is created up front so the out value is always set. Both branches read
            // the same keys.
            deserializedObject = new Shared.DataClass.WebSocketEliteMemberChange();
            if (isShorten)
            {
                // UserData is decoded by the UserBattleDataTransfer converter, which receives
                // isShorten.
                deserializedObject.UserData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBattleDataTransfer>(d, "UserData", isShorten, JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject);
                // DeckInfo is parsed by the deck change converter's dictionary overload, so its
                // card arrays and stats are read exactly as in a standalone deck message.
                deserializedObject.DeckInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.WebSocketEliteDeckChange>(d, "DeckInfo", isShorten, JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.ParseJsonObject);
                deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<System.String>(d, "GreetMessage");
                // Refresh is read as a plain bool value.
                deserializedObject.Refresh = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Refresh");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.UserData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBattleDataTransfer>(d, "UserData", isShorten, JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject);
                deserializedObject.DeckInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.WebSocketEliteDeckChange>(d, "DeckInfo", isShorten, JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.ParseJsonObject);
                deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<System.String>(d, "GreetMessage");
                deserializedObject.Refresh = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Refresh");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }

            // Returns true regardless of which keys were found.
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketEliteMemberChange deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketEliteMemberChange deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null message yields an empty map.
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Nested objects are encoded only when present, and each converter gets the same
                // flag.
                if (deserializedObject.UserData != null)
                    d.Add("UserData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.UserData, isShorten));
                // The deck converter writes its own fields, including both card arrays, into the
                // nested map under "DeckInfo".
                if (deserializedObject.DeckInfo != null)
                    d.Add("DeckInfo", JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.EncodeJsonObject(deserializedObject.DeckInfo, isShorten));
                if (deserializedObject.GreetMessage != null)
                    d.Add("GreetMessage", deserializedObject.GreetMessage);
                // Refresh has no null check and is always written as "True" or "False".
                d.Add("Refresh", deserializedObject.Refresh.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // The else branch mirrors the branch above key for key.
                if (deserializedObject.UserData != null)
                    d.Add("UserData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.UserData, isShorten));
                if (deserializedObject.DeckInfo != null)
                    d.Add("DeckInfo", JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.EncodeJsonObject(deserializedObject.DeckInfo, isShorten));
                if (deserializedObject.GreetMessage != null)
                    d.Add("GreetMessage", deserializedObject.GreetMessage);
                d.Add("Refresh", deserializedObject.Refresh.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return d;
        }
    }
}
