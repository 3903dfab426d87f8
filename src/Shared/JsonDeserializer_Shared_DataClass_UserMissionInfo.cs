/*
 * Converts UserMissionInfo to and from MiniJSON dictionaries, with a choice between single-letter
 * keys and full property names. With isShorten true, MissionId, Count, UpdatedTime and
 * RewardedTime are read and written under "A", "B", "F" and "G"; with false, the full names are
 * used. GetConvertDictionary gives the same pairing in either direction. ParseJsonObject must be
 * called with the same isShorten value that was used to encode the data, or none of the four keys
 * will match.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserMissionInfo
    {
        // Get service name
        public static string GetServiceName()
        {
            return "";
        }

        // Get property name conversion dictionary
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // When isPropertyToShorten is true the map goes from full name to letter, for example
            // "Count" to "B"; when false it goes back, "B" to "Count". A new dictionary is built
            // on each call, so the Add calls never meet an existing key.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                dic.Add("MissionId", "A");
                dic.Add("Count", "B");
                dic.Add("UpdatedTime", "F");
                dic.Add("RewardedTime", "G");
            }
            else
            {
                dic.Add("A", "MissionId");
                dic.Add("B", "Count");
                dic.Add("F", "UpdatedTime");
                dic.Add("G", "RewardedTime");
            }
            return dic;
        }

        // Parse JSON
        public static bool ParseJsonObject(string jsonString, out UserMissionInfo deserializedObject, bool isShorten = true)
        {
            var result = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A null result or an empty object sets a default UserMissionInfo and returns false.
            if (result == null || result.Count == 0)
            {
                deserializedObject = new UserMissionInfo();
                return false;
            }
            return ParseJsonObject(result, out deserializedObject, isShorten);
        }
        
        // Parse JSON Object
        public static bool ParseJsonObject(IDictionary d, out UserMissionInfo deserializedObject, bool isShorten = true)
        {
            // Once a dictionary is available the method always returns true; fields whose keys are
            // absent are left to BaseJsonDeserializer.
            deserializedObject = new Shared.DataClass.UserMissionInfo();
            if (isShorten)
            {
                // This branch reads only the letter keys, so data encoded with full names leaves
                // every field as BaseJsonDeserializer returns it for an absent key.
                deserializedObject.MissionId = BaseJsonDeserializer.ParseValue<int>(d, "A");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "B");
                // UpdatedTime and RewardedTime are read as long, while MissionId and Count are
                // read as int.
                deserializedObject.UpdatedTime = BaseJsonDeserializer.ParseValue<long>(d, "F");
                deserializedObject.RewardedTime = BaseJsonDeserializer.ParseValue<long>(d, "G");
            }
            else
            {
                deserializedObject.MissionId = BaseJsonDeserializer.ParseValue<int>(d, "MissionId");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
                deserializedObject.UpdatedTime = BaseJsonDeserializer.ParseValue<long>(d, "UpdatedTime");
                deserializedObject.RewardedTime = BaseJsonDeserializer.ParseValue<long>(d, "RewardedTime");
            }
            return true;
        }

        // Encode JSON
        public static string EncodeJsonString(UserMissionInfo deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // Encode JSON Object
        public static Dictionary<string, object> EncodeJsonObject(UserMissionInfo deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            // A null input gives an empty dictionary.
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // With MissionId 7 and Count 3 the result holds "A" = "7" and "B" = "3", and the
                // two long values are also written as invariant-culture strings under "F" and "G".
                dic.Add("A", System.Convert.ToString(deserializedObject.MissionId, CultureInfo.InvariantCulture) );
                dic.Add("B", System.Convert.ToString(deserializedObject.Count, CultureInfo.InvariantCulture) );
                dic.Add("F", System.Convert.ToString(deserializedObject.UpdatedTime, CultureInfo.InvariantCulture) );
                dic.Add("G", System.Convert.ToString(deserializedObject.RewardedTime, CultureInfo.InvariantCulture) );
            }
            else
            {
                // This branch writes the full property names, matching the keys that
                // ParseJsonObject reads when isShorten is false.
                dic.Add("MissionId", System.Convert.ToString(deserializedObject.MissionId, CultureInfo.InvariantCulture) );
                dic.Add("Count", System.Convert.ToString(deserializedObject.Count, CultureInfo.InvariantCulture) );
                dic.Add("UpdatedTime", System.Convert.ToString(deserializedObject.UpdatedTime, CultureInfo.InvariantCulture) );
                dic.Add("RewardedTime", System.Convert.ToString(deserializedObject.RewardedTime, CultureInfo.InvariantCulture) );
            }
            
            return dic;
        }
    }
}
