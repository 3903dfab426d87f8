/*
 * Converts a RewardBoxDataSub that has no mapped keys, so both directions only create or emit
 * empty structures. The RewardBoxDataForDb converter calls it for its nested RewardBoxDataSub
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;




namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataSub
    {
        /// <summary>
        /// Returns an empty string for this type.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        /// <summary>
        /// Always returns an empty dictionary, because no renamed keys are defined here.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dictionary;
        }
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataSub deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Encoded output from this class is always {}. Feeding that text back here returns
            // false because Count is 0, even though the IDictionary overload returns true for it.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataSub();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataSub deserializedObject, bool isShorten=true)
        {
            // A fresh instance is returned with no keys read, whatever the dictionary holds, and
            // the result is always true.
            deserializedObject = new RewardBoxDataSub();
            if (isShorten)
            {
                
            }
            else
            {
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataSub deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null and non-null input alike.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataSub deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                
            }
            else
            {
                
            }
            return d;
        }
    }
}
