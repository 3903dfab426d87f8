/*
 * Converts a WebSocketBattleContinue message, which holds two login id strings, to and from
 * MiniJSON dictionaries and JSON text. The string parser deserializes the text, rejects anything
 * that is not a non-empty object, and hands the dictionary to the dictionary parser, which fills a
 * new instance. Encoding runs the other way: EncodeJsonObject builds the map and EncodeJsonString
 * serializes it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketBattleContinue
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            // The branch is empty, so callers get a new, empty map whatever flag they pass.
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleContinue deserializedObject, bool isShorten = true)
        {
            // The `as` cast turns any non-object result, such as a top-level array or number, into
            // null, so it takes the failure path below.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object "{}" also fails here and returns false, although the dictionary
            // overload would return true for the same empty map.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketBattleContinue();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketBattleContinue deserializedObject, bool isShorten = true)
        {
            // Both branches read the same two keys, so isShorten has no effect on the result for
            // this type.
            deserializedObject = new Shared.DataClass.WebSocketBattleContinue();
            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketBattleContinue deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleContinue deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null message gives an empty map, which EncodeJsonString serializes as "{}".
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // Null strings are left out of the map rather than written as JSON null.
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                    d.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return d;
        }
    }
}
