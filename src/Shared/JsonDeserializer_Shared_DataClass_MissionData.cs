/*
 * Maps MissionData to and from MiniJSON dictionaries and JSON strings. The string overload of
 * ParseJsonObject parses the text and rejects anything that is not a non-empty object, then hands
 * the dictionary to the second overload. That overload reads each field by its full property name
 * through BaseJsonDeserializer's value, enum and array helpers. EncodeJsonObject builds the
 * reverse dictionary, turning numbers and bools into strings and leaving out null strings, and
 * EncodeJsonString serializes it. Both isShorten branches read and write identical keys, and no
 * state is kept between calls.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_MissionData
    {
        // Get service name
        public static string GetServiceName()
        {
            // Returns the same empty string on every call.
            return "";
        }

        // Get property name conversion dictionary
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return dic;
        }

        // Parse JSON
        public static bool ParseJsonObject(string jsonString, out MissionData deserializedObject, bool isShorten = true)
        {
            // The cast yields null when the JSON's top level is not an object.
            var result = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A null result and an empty object are handled the same way: the out parameter is set
            // to a fresh MissionData and the method returns false, so callers should check the
            // return value rather than the object.
            if (result == null || result.Count == 0)
            {
                deserializedObject = new MissionData();
                return false;
            }
            return ParseJsonObject(result, out deserializedObject, isShorten);
        }
        
        // Parse JSON Object
        public static bool ParseJsonObject(IDictionary d, out MissionData deserializedObject, bool isShorten = true)
        {
            // A new object is created on every call, so values from an earlier parse never carry
            // over into this one.
            deserializedObject = new Shared.DataClass.MissionData();
            if (isShorten)
            {
                // Index, ConditionCount, RewardItemID, RewardCount, Level, MinLevel, MaxLevel and
                // PrevMissionID are all read as plain ints; nothing here checks MinLevel against
                // MaxLevel or Level against that range.
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Enable = BaseJsonDeserializer.ParseValue<bool>(d, "Enable");
                deserializedObject.CategoryType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MissionCategoryType>(d, "CategoryType");
                // GroupNumber is the only list field, so it goes through ParseArray instead of
                // ParseValue.
                deserializedObject.GroupNumber = BaseJsonDeserializer.ParseArray<int>(d, "GroupNumber");
                deserializedObject.MissionName = BaseJsonDeserializer.ParseValue<string>(d, "MissionName");
                deserializedObject.ResourceName = BaseJsonDeserializer.ParseValue<string>(d, "ResourceName");
                deserializedObject.ConditionCount = BaseJsonDeserializer.ParseValue<int>(d, "ConditionCount");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MissionRewardType>(d, "RewardType");
                deserializedObject.RewardItemID = BaseJsonDeserializer.ParseValue<int>(d, "RewardItemID");
                deserializedObject.RewardCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardCount");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                deserializedObject.MinLevel = BaseJsonDeserializer.ParseValue<int>(d, "MinLevel");
                deserializedObject.MaxLevel = BaseJsonDeserializer.ParseValue<int>(d, "MaxLevel");
                deserializedObject.PrevMissionID = BaseJsonDeserializer.ParseValue<int>(d, "PrevMissionID");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Enable = BaseJsonDeserializer.ParseValue<bool>(d, "Enable");
                deserializedObject.CategoryType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MissionCategoryType>(d, "CategoryType");
                deserializedObject.GroupNumber = BaseJsonDeserializer.ParseArray<int>(d, "GroupNumber");
                deserializedObject.MissionName = BaseJsonDeserializer.ParseValue<string>(d, "MissionName");
                deserializedObject.ResourceName = BaseJsonDeserializer.ParseValue<string>(d, "ResourceName");
                deserializedObject.ConditionCount = BaseJsonDeserializer.ParseValue<int>(d, "ConditionCount");
                deserializedObject.RewardType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.MissionRewardType>(d, "RewardType");
                deserializedObject.RewardItemID = BaseJsonDeserializer.ParseValue<int>(d, "RewardItemID");
                deserializedObject.RewardCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardCount");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                deserializedObject.MinLevel = BaseJsonDeserializer.ParseValue<int>(d, "MinLevel");
                deserializedObject.MaxLevel = BaseJsonDeserializer.ParseValue<int>(d, "MaxLevel");
                deserializedObject.PrevMissionID = BaseJsonDeserializer.ParseValue<int>(d, "PrevMissionID");
            }
            // Reaching this point always means success; missing keys do not change the result.
            return true;
        }

        // Encode JSON
        public static string EncodeJsonString(MissionData deserializedObject, bool isShorten = true)
        {
            // A null MissionData becomes an empty dictionary in EncodeJsonObject, which MiniJSON
            // serializes as "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // Encode JSON Object
        public static Dictionary<string, object> EncodeJsonObject(MissionData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            // A null input gives back an empty dictionary instead of throwing.
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                dic.Add("Index", System.Convert.ToString(deserializedObject.Index, CultureInfo.InvariantCulture) );
                // A bool converted with the invariant culture gives "True" or "False", written as
                // a JSON string rather than a JSON boolean.
                dic.Add("Enable", System.Convert.ToString(deserializedObject.Enable, CultureInfo.InvariantCulture) );
                // CategoryType and RewardType are written in the enum's text form, not as the
                // underlying number.
                dic.Add("CategoryType", System.Convert.ToString(deserializedObject.CategoryType) );
                // GroupNumber is passed to EncodeArray without a null check, unlike the string
                // fields below.
                dic.Add("GroupNumber", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GroupNumber));
                // MissionName and ResourceName are only added when they are not null, so a mission
                // with neither name produces two fewer keys.
                if (deserializedObject.MissionName != null) {
                    dic.Add("MissionName", deserializedObject.MissionName);
                }
                if (deserializedObject.ResourceName != null) {
                    dic.Add("ResourceName", deserializedObject.ResourceName);
                }
                // Each int is written as an invariant-culture string; for example, a RewardCount
                // of 250 is stored as "250".
                dic.Add("ConditionCount", System.Convert.ToString(deserializedObject.ConditionCount, CultureInfo.InvariantCulture) );
                dic.Add("RewardType", System.Convert.ToString(deserializedObject.RewardType) );
                dic.Add("RewardItemID", System.Convert.ToString(deserializedObject.RewardItemID, CultureInfo.InvariantCulture) );
                dic.Add("RewardCount", System.Convert.ToString(deserializedObject.RewardCount, CultureInfo.InvariantCulture) );
                dic.Add("Level", System.Convert.ToString(deserializedObject.Level, CultureInfo.InvariantCulture) );
                dic.Add("MinLevel", System.Convert.ToString(deserializedObject.MinLevel, CultureInfo.InvariantCulture) );
                dic.Add("MaxLevel", System.Convert.ToString(deserializedObject.MaxLevel, CultureInfo.InvariantCulture) );
                dic.Add("PrevMissionID", System.Convert.ToString(deserializedObject.PrevMissionID, CultureInfo.InvariantCulture) );
            }
            else
            {
                dic.Add("Index", System.Convert.ToString(deserializedObject.Index, CultureInfo.InvariantCulture) );
                dic.Add("Enable", System.Convert.ToString(deserializedObject.Enable, CultureInfo.InvariantCulture) );
                dic.Add("CategoryType", System.Convert.ToString(deserializedObject.CategoryType) );
                dic.Add("GroupNumber", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.GroupNumber));
                if (deserializedObject.MissionName != null) {
                    dic.Add("MissionName", deserializedObject.MissionName);
                }
                if (deserializedObject.ResourceName != null) {
                    dic.Add("ResourceName", deserializedObject.ResourceName);
                }
                dic.Add("ConditionCount", System.Convert.ToString(deserializedObject.ConditionCount, CultureInfo.InvariantCulture) );
                dic.Add("RewardType", System.Convert.ToString(deserializedObject.RewardType) );
                dic.Add("RewardItemID", System.Convert.ToString(deserializedObject.RewardItemID, CultureInfo.InvariantCulture) );
                dic.Add("RewardCount", System.Convert.ToString(deserializedObject.RewardCount, CultureInfo.InvariantCulture) );
                dic.Add("Level", System.Convert.ToString(deserializedObject.Level, CultureInfo.InvariantCulture) );
                dic.Add("MinLevel", System.Convert.ToString(deserializedObject.MinLevel, CultureInfo.InvariantCulture) );
                dic.Add("MaxLevel", System.Convert.ToString(deserializedObject.MaxLevel, CultureInfo.InvariantCulture) );
                dic.Add("PrevMissionID", System.Convert.ToString(deserializedObject.PrevMissionID, CultureInfo.InvariantCulture) );
            }
            
            return dic;
        }
    }
}
