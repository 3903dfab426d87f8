/*
 * Converts WebSocketChangeImage objects to and from MiniJSON data. Reading runs from a JSON string
 * through Json.Deserialize into the IDictionary overload of ParseJsonObject, which builds a new
 * object and fills its two ints and two strings through BaseJsonDeserializer.ParseValue. Writing
 * runs the other way: EncodeJsonObject builds a dictionary that EncodeJsonString hands to
 * Json.Serialize. The isShorten flag is passed along everywhere, but both of its branches use the
 * same key names, so it does not change what is read or written. No state is kept, so the methods
 * can be called in any order.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketChangeImage
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Both branches below are empty, so every call returns a new, empty map whichever flag
            // is passed.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketChangeImage deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // A top-level array or scalar fails the cast, and "{}" has no members. In either case
            // the out value is still a fresh default object, never null, and false is returned.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketChangeImage();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketChangeImage deserializedObject, bool isShorten = true)
        {
            // No key is checked for presence here, so a dictionary lacking all four keys still
            // yields true, with whatever ParseValue gives for absent keys.
            deserializedObject = new Shared.DataClass.WebSocketChangeImage();
            if (isShorten)
            {
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<int>(d, "Evolve");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<int>(d, "Evolve");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketChangeImage deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketChangeImage deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Ints go out as invariant-culture strings rather than JSON numbers, so Number
                // 1234 is written as the string "1234", and a value like -5 keeps a plain '-' sign
                // under any thread culture.
                serializer.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                serializer.Add("Evolve", deserializedObject.Evolve.ToString(CultureInfo.InvariantCulture));
                // A null string is left out instead of being written as null, so the key is simply
                // absent from the output.
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                serializer.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                serializer.Add("Evolve", deserializedObject.Evolve.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
