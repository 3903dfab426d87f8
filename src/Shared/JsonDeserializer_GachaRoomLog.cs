/*
 * Converts GachaRoomLog objects, including two nested records, to and from JSON through MiniJSON.
 * The dictionary overload of ParseJsonObject reads Index itself. It hands the EmotionLog and
 * ActionLog sub-objects to BaseJsonDeserializer.ParseClass, together with the nested types' own
 * ParseJsonObject methods, and passes the same isShorten flag down. Encoding mirrors this by
 * embedding the nested encoders' dictionaries, so the text is one JSON object with two inner
 * objects rather than escaped strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_GachaRoomLog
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

        public static bool ParseJsonObject(string jsonString, out GachaRoomLog deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Fails for text that is not a non-empty JSON object, leaving a default GachaRoomLog
            // in the out value.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new GachaRoomLog();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out GachaRoomLog deserializedObject, bool isShorten = true)
        {
            deserializedObject = new GachaRoomLog();

            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                // The method group JsonDeserializer_EmotionLog.ParseJsonObject is passed as the
                // parser for the nested value. Any change to that method's signature must stay
                // compatible with the delegate ParseClass expects.
                deserializedObject.EmotionLog = BaseJsonDeserializer.ParseClass<EmotionLog>(d, "EmotionLog", isShorten, JsonDeserializer_EmotionLog.ParseJsonObject);
                deserializedObject.ActionLog = BaseJsonDeserializer.ParseClass<GachaActionLog>(d, "ActionLog", isShorten, JsonDeserializer_GachaActionLog.ParseJsonObject);
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.EmotionLog = BaseJsonDeserializer.ParseClass<EmotionLog>(d, "EmotionLog", isShorten, JsonDeserializer_EmotionLog.ParseJsonObject);
                deserializedObject.ActionLog = BaseJsonDeserializer.ParseClass<GachaActionLog>(d, "ActionLog", isShorten, JsonDeserializer_GachaActionLog.ParseJsonObject);
            }

            // This method checks no result from the nested parsing and returns true.
            return true;
        }

        /// <summary>
        /// A null room log still serializes, to "{}", because EncodeJsonObject returns an empty
        /// dictionary for null.
        /// </summary>
        public static string EncodeJsonString(GachaRoomLog deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(GachaRoomLog deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // Index is written as an invariant-culture string, so 3 becomes "3".
                dic.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                // A child is encoded as a nested dictionary, not a JSON string, and is left out
                // when null. isShorten is forwarded so children take the same branch choice.
                if (deserializedObject.EmotionLog != null) { dic.Add("EmotionLog", JsonDeserializer_EmotionLog.EncodeJsonObject(deserializedObject.EmotionLog, isShorten)); }
                if (deserializedObject.ActionLog != null) { dic.Add("ActionLog", JsonDeserializer_GachaActionLog.EncodeJsonObject(deserializedObject.ActionLog, isShorten)); }
            }
            else
            {
                dic.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.EmotionLog != null) { dic.Add("EmotionLog", JsonDeserializer_EmotionLog.EncodeJsonObject(deserializedObject.EmotionLog, isShorten)); }
                if (deserializedObject.ActionLog != null) { dic.Add("ActionLog", JsonDeserializer_GachaActionLog.EncodeJsonObject(deserializedObject.ActionLog, isShorten)); }
            }
            return dic;
        }
    }
}
