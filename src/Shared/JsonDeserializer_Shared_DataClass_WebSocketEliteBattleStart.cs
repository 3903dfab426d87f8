/*
 * Maps a WebSocketEliteBattleStart object to and from MiniJSON dictionaries, including two nested
 * objects, BattleData and UserItemData. When parsing, the string overload rejects text that is not
 * a non-empty JSON object. The dictionary overload reads each key with BaseJsonDeserializer, and
 * passes the two nested objects to ParseClass together with the ParseJsonObject method of their
 * own converter. When encoding, the nested objects go through the EncodeJsonObject of their
 * converters, so the output becomes a dictionary tree that MiniJSON serializes in a single call.
 * The isShorten flag is forwarded to those nested converters in both directions.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Shared
{
    // class JsonDeserializer_Shared_DataClass_WebSocketEliteBattleStart
    public static class JsonDeserializer_Shared_DataClass_WebSocketEliteBattleStart{
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The flag is never read, and each call returns a new empty dictionary, so no keys are
        /// renamed for this type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.WebSocketEliteBattleStart deserializedObject, bool isShorten = true)
        {
            // The as cast yields null for any top-level value that is not a JSON object, so arrays
            // and scalars fall into the false branch below instead of throwing.
            IDictionary d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Text such as {} or [1] returns false with a new default instance, so the out
            // parameter is always assigned.
            if (d == null || d.Count == 0) {
                deserializedObject = new global::Shared.DataClass.WebSocketEliteBattleStart();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// This overload always returns true, even when keys are missing. How absent keys are
        /// treated is decided inside BaseJsonDeserializer.ParseValue and ParseClass, which also
        /// receive the nested converters as delegates.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.WebSocketEliteBattleStart deserializedObject, bool isShorten = true)
        {
            deserializedObject = new global::Shared.DataClass.WebSocketEliteBattleStart();
            // Both branches use the same keys. The flag matters only because it is passed on to
            // the nested BattleData and UserItemData parsers, which may treat it differently.
            if(isShorten) {
                // EndTimeMs
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                // BattleData
                deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
                // ReviveCost
                deserializedObject.ReviveCost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ReviveCost");
                // ReviveLeftCount
                deserializedObject.ReviveLeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ReviveLeftCount");
                // UseTicket
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "UseTicket");
                // ElitePoint
                deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ElitePoint");
                // UserItemData
                deserializedObject.UserItemData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserItemData>(d, "UserItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else {
                // EndTimeMs
                deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
                // BattleData
                deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
                // ReviveCost
                deserializedObject.ReviveCost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ReviveCost");
                // ReviveLeftCount
                deserializedObject.ReviveLeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ReviveLeftCount");
                // UseTicket
                deserializedObject.UseTicket = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "UseTicket");
                // ElitePoint
                deserializedObject.ElitePoint = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ElitePoint");
                // UserItemData
                deserializedObject.UserItemData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.UserItemData>(d, "UserItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                // LoginId
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // TargetLoginId
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            return true;
        }

        /// <summary>
        /// The whole object tree, nested dictionaries included, is built first and then serialized
        /// once by MiniJSON.
        /// </summary>
        public static string EncodeJsonString(global::Shared.DataClass.WebSocketEliteBattleStart deserializedObject, bool isShorten = true)
        {
            return global::MiniJSON.Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketEliteBattleStart.EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.WebSocketEliteBattleStart deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // With a null object the result is an empty dictionary, which serializes to {} and
            // will not parse back through the string overload.
            if(deserializedObject == null) {
                return dict;
            }
            // Numbers and the boolean are stored as invariant-culture strings, not JSON numbers.
            // For example, a ReviveCost of 1500 is written as "1500" with no group separator, and
            // a UseTicket of false as "False". EndTimeMs, ReviveCost, ReviveLeftCount, UseTicket
            // and ElitePoint are always present.
            if(isShorten) {
                // EndTimeMs
                dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
                // BattleData
                if(deserializedObject.BattleData != null)
                {
                    // The nested object becomes its own Dictionary<string, object>, which MiniJSON
                    // writes as a JSON object inside this one. A null BattleData leaves the key
                    // out rather than writing null.
                    dict.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
                }
                // ReviveCost
                dict.Add("ReviveCost", deserializedObject.ReviveCost.ToString(CultureInfo.InvariantCulture));
                // ReviveLeftCount
                dict.Add("ReviveLeftCount", deserializedObject.ReviveLeftCount.ToString(CultureInfo.InvariantCulture));
                // UseTicket
                dict.Add("UseTicket", deserializedObject.UseTicket.ToString(CultureInfo.InvariantCulture));
                // ElitePoint
                dict.Add("ElitePoint", deserializedObject.ElitePoint.ToString(CultureInfo.InvariantCulture));
                // UserItemData
                if(deserializedObject.UserItemData != null)
                {
                    // Encoded the same way as BattleData, with isShorten passed through so that
                    // the nested converter chooses its own key form.
                    dict.Add("UserItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.UserItemData, isShorten));
                }
                // LoginId
                if(deserializedObject.LoginId != null)
                {
                    // The login ids are plain strings, so they go in unchanged, and only when they
                    // are not null.
                    dict.Add("LoginId", deserializedObject.LoginId);
                }
                // TargetLoginId
                if(deserializedObject.TargetLoginId != null)
                {
                    dict.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
            }
            else {
                // EndTimeMs
                dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
                // BattleData
                if(deserializedObject.BattleData != null)
                {
                    dict.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
                }
                // ReviveCost
                dict.Add("ReviveCost", deserializedObject.ReviveCost.ToString(CultureInfo.InvariantCulture));
                // ReviveLeftCount
                dict.Add("ReviveLeftCount", deserializedObject.ReviveLeftCount.ToString(CultureInfo.InvariantCulture));
                // UseTicket
                dict.Add("UseTicket", deserializedObject.UseTicket.ToString(CultureInfo.InvariantCulture));
                // ElitePoint
                dict.Add("ElitePoint", deserializedObject.ElitePoint.ToString(CultureInfo.InvariantCulture));
                // UserItemData
                if(deserializedObject.UserItemData != null)
                {
                    dict.Add("UserItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.UserItemData, isShorten));
                }
                // LoginId
                if(deserializedObject.LoginId != null)
                {
                    dict.Add("LoginId", deserializedObject.LoginId);
                }
                // TargetLoginId
                if(deserializedObject.TargetLoginId != null)
                {
                    dict.Add("TargetLoginId", deserializedObject.TargetLoginId);
                }
            }
            // Dictionary.Add would throw on a repeated key, so each key must appear once per
            // branch.
            return dict;
        }

    }
}
