/*
 * Converts EmotionLog objects to and from MiniJSON's dictionary form and JSON text. Parsing runs a
 * string through MiniJSON.Json.Deserialize into the dictionary overload, which fills a new
 * EmotionLog field by field through BaseJsonDeserializer. Encoding goes the other way: it builds a
 * Dictionary<string, object> that EncodeJsonString passes to MiniJSON.Json.Serialize. The
 * isShorten flag picks a branch in each method, but both branches use the same full key names, so
 * the output does not depend on it. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_EmotionLog
    {
        /// <summary>
        /// Returns an empty string; nothing in this class reads it.
        /// </summary>
        public static string GetServiceName() { return String.Empty; }
        /// <summary>
        /// Both branches leave the dictionary untouched, so callers get a new, empty dictionary for
        /// either flag value.
        /// </summary>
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

        /// <summary>
        /// Returns false when the text does not yield a JSON object with at least one key. The cast
        /// with as gives null for a JSON array or scalar, and "{}" gives a count of zero. On that
        /// path the out value is still a fresh EmotionLog rather than null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out EmotionLog deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new EmotionLog();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true whatever the dictionary holds. Missing or mistyped keys are left to
        /// BaseJsonDeserializer, so a true result does not mean every field was present.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out EmotionLog deserializedObject, bool isShorten = true)
        {
            deserializedObject = new EmotionLog();

            // Keys here must match those written in EncodeJsonObject for a round trip to restore
            // the same values.
            if (isShorten == true)
            {
                deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
                deserializedObject.SenderNick = BaseJsonDeserializer.ParseValue<string>(d, "SenderNick");
                deserializedObject.SenderEliteGrade = BaseJsonDeserializer.ParseValue<int>(d, "SenderEliteGrade");
                deserializedObject.LogType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "LogType");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.OwnerCp = BaseJsonDeserializer.ParseValue<int>(d, "OwnerCp");
            }
            else
            {
                deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
                deserializedObject.SenderNick = BaseJsonDeserializer.ParseValue<string>(d, "SenderNick");
                deserializedObject.SenderEliteGrade = BaseJsonDeserializer.ParseValue<int>(d, "SenderEliteGrade");
                deserializedObject.LogType = BaseJsonDeserializer.ParseEnum<EmotionLogType>(d, "LogType");
                deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
                deserializedObject.OwnerCp = BaseJsonDeserializer.ParseValue<int>(d, "OwnerCp");
            }

            return true;
        }

        public static string EncodeJsonString(EmotionLog deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(EmotionLog deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            // A null log encodes to an empty dictionary, which serializes as "{}" and then fails
            // the empty check in the string ParseJsonObject.
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // String fields are added only when not null, so a null SenderNick leaves its key
                // out of the output instead of writing a JSON null.
                if (deserializedObject.SenderId != null) { dic.Add("SenderId", deserializedObject.SenderId); }
                if (deserializedObject.SenderNick != null) { dic.Add("SenderNick", deserializedObject.SenderNick); }
                // Numbers are written as invariant-culture strings, so a grade of 12 becomes "12"
                // (a JSON string), with no culture-specific formatting.
                dic.Add("SenderEliteGrade", deserializedObject.SenderEliteGrade.ToString(CultureInfo.InvariantCulture));
                // The enum is written by member name through ToString(), not by its numeric value,
                // so the read side sees the name text.
                dic.Add("LogType", deserializedObject.LogType.ToString());
                if (deserializedObject.Message != null) { dic.Add("Message", deserializedObject.Message); }
                dic.Add("OwnerCp", deserializedObject.OwnerCp.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (deserializedObject.SenderId != null) { dic.Add("SenderId", deserializedObject.SenderId); }
                if (deserializedObject.SenderNick != null) { dic.Add("SenderNick", deserializedObject.SenderNick); }
                dic.Add("SenderEliteGrade", deserializedObject.SenderEliteGrade.ToString(CultureInfo.InvariantCulture));
                dic.Add("LogType", deserializedObject.LogType.ToString());
                if (deserializedObject.Message != null) { dic.Add("Message", deserializedObject.Message); }
                dic.Add("OwnerCp", deserializedObject.OwnerCp.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
