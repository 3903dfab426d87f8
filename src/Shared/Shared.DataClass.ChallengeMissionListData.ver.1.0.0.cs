/*
 * Converts ChallengeMissionListData, which holds a MiddleZone integer and a List of
 * ChallengeMissionMiniData, to and from MiniJSON data. Nested entries are handled by passing the
 * ChallengeMissionMiniData converter's ParseJsonObject and EncodeJsonObject as delegates to the
 * generic BaseJsonDeserializer array helpers, together with the same isShorten flag. This file
 * therefore depends on that converter for the format of each element. Both isShorten branches use
 * the same keys.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeMissionListData
    {
        public static string GetServiceName()
        {
            string result = string.Empty;
            return result;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out ChallengeMissionListData deserializedObject, bool isShorten = true)
        {
            IDictionary idicData = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A missing, non-object or empty JSON value returns false, and the out value is a new
            // empty ChallengeMissionListData.
            if (idicData == null || idicData.Count == 0)
            {
                deserializedObject = new ChallengeMissionListData();
                return false;
            }

            return ParseJsonObject(idicData, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out ChallengeMissionListData deserializedObject, bool isShorten = true)
        {
            // Returns true no matter what the keys contain. Element-level results from the nested
            // parser are handled inside ParseArray.
            deserializedObject = new ChallengeMissionListData();
            if (isShorten)
            {
                deserializedObject.MiddleZone = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MiddleZone");
                // The method group resolves to the ParseJsonObject overload matching the delegate
                // type ParseArray expects. isShorten is forwarded so each element is read in the
                // same mode as the parent.
                deserializedObject.List = BaseJsonDeserializer.ParseArray<ChallengeMissionMiniData>(d, "List", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData.ParseJsonObject);
            }
            else
            {
                deserializedObject.MiddleZone = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MiddleZone");
                deserializedObject.List = BaseJsonDeserializer.ParseArray<ChallengeMissionMiniData>(d, "List", isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData.ParseJsonObject);
            }

            return true;
        }

        public static string EncodeJsonString(ChallengeMissionListData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(ChallengeMissionListData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                // A null record encodes as an empty dictionary.
                return result;
            }

            if (isShorten)
            {
                result.Add("MiddleZone", deserializedObject.MiddleZone.ToString(CultureInfo.InvariantCulture));
                // Each list element is encoded by the ChallengeMissionMiniData converter, so a
                // List entry comes out as the same dictionary that converter's EncodeJsonObject
                // would produce on its own.
                result.Add("List", BaseJsonDeserializer.EncodeArray<ChallengeMissionMiniData>(deserializedObject.List, isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData.EncodeJsonObject));
            }
            else
            {
                result.Add("MiddleZone", deserializedObject.MiddleZone.ToString(CultureInfo.InvariantCulture));
                result.Add("List", BaseJsonDeserializer.EncodeArray<ChallengeMissionMiniData>(deserializedObject.List, isShorten, JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData.EncodeJsonObject));
            }

            return result;
        }
    }
}
