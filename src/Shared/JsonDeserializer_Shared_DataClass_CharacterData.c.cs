/*
 * Converts CharacterData to and from the dictionary form MiniJSON works with, reading and writing
 * four int fields under their full property names. The string parse path deserializes the text
 * with MiniJSON and passes the resulting IDictionary to the dictionary overload. The encode path
 * builds a Dictionary<string, object> and passes it to MiniJSON.Json.Serialize. isShorten is
 * accepted, but both of its branches use identical keys, so it does not change the result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CharacterData
        {
        public static string GetServiceName() {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty dictionary in either direction, since no property here has a short
        /// alias.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
            Dictionary<string, string> conv = new Dictionary<string, string>();

            if (isPropertyToShorten) {
            }
            else {
            }

            return conv;
        }

        /// <summary>
        /// Returns false with a new default CharacterData when the text does not give a non-empty
        /// JSON object. This includes text that parses to an array or a scalar, where the as-cast
        /// gives null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out CharacterData deserializedObject, bool isShorten = true) {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0) {
                deserializedObject = new CharacterData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true and always assigns a new object before any key is read from d.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out CharacterData deserializedObject, bool isShorten = true) {
            deserializedObject = new CharacterData();

            if (isShorten) {
                deserializedObject.CharacterId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CharacterId");
                deserializedObject.CardId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardId");
                deserializedObject.BaseSkinIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BaseSkinIndex");
                deserializedObject.RunStopPercentage = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RunStopPercentage");
            }
            else {
                deserializedObject.CharacterId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CharacterId");
                deserializedObject.CardId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardId");
                deserializedObject.BaseSkinIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BaseSkinIndex");
                deserializedObject.RunStopPercentage = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RunStopPercentage");
            }

            return true;
        }

        public static string EncodeJsonString(CharacterData deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(CharacterData deserializedObject, bool isShorten = true) {
            var r = new Dictionary<string, object>();
            // A null input gives an empty dictionary, which MiniJSON serializes as {}.
            if (deserializedObject == null) {
                return r;
            }

            if (isShorten) {
                // Each int is written as an invariant-culture string, so the JSON holds strings
                // rather than numbers. For example, CardId 42 becomes "42".
                r.Add("CharacterId", deserializedObject.CharacterId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("CardId", deserializedObject.CardId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("BaseSkinIndex", deserializedObject.BaseSkinIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("RunStopPercentage", deserializedObject.RunStopPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else {
                r.Add("CharacterId", deserializedObject.CharacterId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("CardId", deserializedObject.CardId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("BaseSkinIndex", deserializedObject.BaseSkinIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                r.Add("RunStopPercentage", deserializedObject.RunStopPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return r;
        }
    }
}
