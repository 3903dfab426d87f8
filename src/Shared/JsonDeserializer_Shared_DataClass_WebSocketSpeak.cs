/*
 * Converts WebSocketSpeak objects, which hold a BattlePlayerSpeakEnum, an int id and two login
 * strings, to and from MiniJSON data. Parsing deserializes the text, requires a non-empty object,
 * and fills a new object through BaseJsonDeserializer, using ParseEnum for the enum and ParseValue
 * for the rest. Encoding builds a dictionary of strings for Json.Serialize. Both isShorten
 * branches use identical keys, so the flag changes nothing.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketSpeak
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Neither branch adds entries, so the result is a new empty dictionary.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketSpeak deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // "{}" or a non-object top level returns false with a default object in the out value.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketSpeak();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketSpeak deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.WebSocketSpeak();
            if (isShorten)
            {
                // The enum is read with ParseEnum rather than ParseValue, and the method returns
                // true whether or not "Type" was present.
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattlePlayerSpeakEnum>(d, "Type");
                deserializedObject.SpeakId = BaseJsonDeserializer.ParseValue<int>(d, "SpeakId");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattlePlayerSpeakEnum>(d, "Type");
                deserializedObject.SpeakId = BaseJsonDeserializer.ParseValue<int>(d, "SpeakId");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketSpeak deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketSpeak deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            // Null gives an empty dictionary, serialized as "{}".
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Enum.ToString writes a defined value as its member name, not its number, so the
                // JSON carries name text rather than a number.
                serializer.Add("Type", deserializedObject.Type.ToString());
                // SpeakId is written as an invariant-culture string, e.g. 12 becomes "12" rather
                // than the JSON number 12.
                serializer.Add("SpeakId", deserializedObject.SpeakId.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // Same keys as the short branch, so changes must be made in both.
                serializer.Add("Type", deserializedObject.Type.ToString());
                serializer.Add("SpeakId", deserializedObject.SpeakId.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
