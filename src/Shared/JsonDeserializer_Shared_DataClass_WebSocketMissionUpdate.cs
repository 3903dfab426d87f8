/*
 * Converts WebSocketMissionUpdate objects, which carry an array of UserChallengeRuleData plus two
 * login strings, to and from MiniJSON data. The array is handled by
 * BaseJsonDeserializer.ParseArray and EncodeArray, which receive the element type's own
 * ParseJsonObject and EncodeJsonObject as delegates. That way each element goes through its own
 * converter with the same isShorten value. Scalar strings go through ParseValue, and the string
 * entry points wrap the dictionary ones with Json.Deserialize and Json.Serialize. Both isShorten
 * branches use the same keys.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketMissionUpdate
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Always an empty, freshly made dictionary, because neither branch adds a mapping.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketMissionUpdate deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Only a JSON object with at least one member gets past this check; otherwise false
            // comes back with a default object.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketMissionUpdate();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketMissionUpdate deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.WebSocketMissionUpdate();
            if (isShorten)
            {
                // isShorten is forwarded so every element is parsed in the same mode as the outer
                // object.
                deserializedObject.Data = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "Data", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.Data = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "Data", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject);
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			// Returns true once the three fields are set. The result does not report whether
			// "Data" or the ids were present.
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketMissionUpdate deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketMissionUpdate deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Unlike the string ids, "Data" is added without a null check, so the key is
                // written whatever Data holds. The value that stands in for a null array depends
                // on EncodeArray.
                serializer.Add("Data", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.Data, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject));
                // Null ids are omitted entirely.
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                serializer.Add("Data", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.Data, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
