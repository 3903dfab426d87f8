/*
 * Converts WebSocketChangeOpenState objects, which hold one bool and two strings, between object
 * form and MiniJSON dictionaries or strings. Parsing deserializes the string, rejects anything but
 * a non-empty object, and fills a new object through BaseJsonDeserializer. Encoding builds a
 * dictionary and hands it to Json.Serialize. The isShorten flag reaches every method but selects
 * branches with identical key names.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketChangeOpenState
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Returns a new empty dictionary for both flag values, since neither branch adds
            // entries.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketChangeOpenState deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Input such as "[]" or "{}" stops here with false and a default object, so callers
            // never get null from the out parameter.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketChangeOpenState();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketChangeOpenState deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.WebSocketChangeOpenState();
            if (isShorten)
            {
                // How a missing or non-boolean "Opened" value is treated is up to ParseValue; this
                // method itself returns true regardless.
                deserializedObject.Opened = BaseJsonDeserializer.ParseValue<bool>(d, "Opened");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Opened = BaseJsonDeserializer.ParseValue<bool>(d, "Opened");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketChangeOpenState deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketChangeOpenState deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            // Null input gives an empty dictionary, which serializes to "{}".
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // The bool is stored as the string "True" or "False", not as a JSON boolean.
                serializer.Add("Opened", deserializedObject.Opened.ToString(CultureInfo.InvariantCulture));
                // Null login ids are skipped, so those keys are missing rather than null in the
                // output.
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // Mirrors the short branch exactly, so any change to one branch needs the same
                // change here.
                serializer.Add("Opened", deserializedObject.Opened.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
