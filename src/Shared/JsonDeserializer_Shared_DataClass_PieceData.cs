/*
 * Converts PieceData to and from MiniJSON dictionaries and JSON text. ParseJsonObject first parses
 * the string and requires a non-empty JSON object, then fills a new PieceData field by field
 * through BaseJsonDeserializer. EncodeJsonObject produces the matching dictionary, which
 * EncodeJsonString turns into text. The full property names are the keys in both isShorten
 * branches, so the flag has no effect, and the class keeps no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_PieceData
    {
        // Get service name
        public static string GetServiceName()
        {
            return "";
        }

        // Get property name conversion dictionary
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // The result is a new, empty dictionary whichever flag is passed.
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
        public static bool ParseJsonObject(string jsonString, out PieceData deserializedObject, bool isShorten = true)
        {
            var result = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Unparseable text, a non-object top level and "{}" all lead to a default PieceData
            // with a false return value.
            if (result == null || result.Count == 0)
            {
                deserializedObject = new PieceData();
                return false;
            }
            return ParseJsonObject(result, out deserializedObject, isShorten);
        }
        
        // Parse JSON Object
        public static bool ParseJsonObject(IDictionary d, out PieceData deserializedObject, bool isShorten = true)
        {
            // From here on the method always succeeds and returns true, whatever keys the
            // dictionary holds.
            deserializedObject = new Shared.DataClass.PieceData();
            if (isShorten)
            {
                deserializedObject.PieceId = BaseJsonDeserializer.ParseValue<int>(d, "PieceId");
                deserializedObject.RewardCardId = BaseJsonDeserializer.ParseValue<int>(d, "RewardCardId");
                // MaskType is read as a plain string, not as an enum, so any text stored under
                // that key is passed through unchanged.
                deserializedObject.MaskType = BaseJsonDeserializer.ParseValue<string>(d, "MaskType");
                deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
                deserializedObject.PieceCount = BaseJsonDeserializer.ParseValue<int>(d, "PieceCount");
            }
            else
            {
                // This branch uses the same keys and calls as the one above.
                deserializedObject.PieceId = BaseJsonDeserializer.ParseValue<int>(d, "PieceId");
                deserializedObject.RewardCardId = BaseJsonDeserializer.ParseValue<int>(d, "RewardCardId");
                deserializedObject.MaskType = BaseJsonDeserializer.ParseValue<string>(d, "MaskType");
                deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
                deserializedObject.PieceCount = BaseJsonDeserializer.ParseValue<int>(d, "PieceCount");
            }
            return true;
        }

        // Encode JSON
        public static string EncodeJsonString(PieceData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        // Encode JSON Object
        public static Dictionary<string, object> EncodeJsonObject(PieceData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            // A null PieceData yields an empty dictionary, which serializes as "{}".
            if (deserializedObject == null)
            {
                return dic;
            }
            
            if (isShorten)
            {
                // The ints are written as invariant-culture strings, so a PieceCount of 5 appears
                // as "5" in the output.
                dic.Add("PieceId", System.Convert.ToString(deserializedObject.PieceId, CultureInfo.InvariantCulture) );
                dic.Add("RewardCardId", System.Convert.ToString(deserializedObject.RewardCardId, CultureInfo.InvariantCulture) );
                // MaskType is skipped when it is null, so the encoded object then has four keys
                // instead of five.
                if (deserializedObject.MaskType != null) {
                    dic.Add("MaskType", deserializedObject.MaskType);
                }
                dic.Add("ItemId", System.Convert.ToString(deserializedObject.ItemId, CultureInfo.InvariantCulture) );
                dic.Add("PieceCount", System.Convert.ToString(deserializedObject.PieceCount, CultureInfo.InvariantCulture) );
            }
            else
            {
                // The encoding here matches the branch above key for key.
                dic.Add("PieceId", System.Convert.ToString(deserializedObject.PieceId, CultureInfo.InvariantCulture) );
                dic.Add("RewardCardId", System.Convert.ToString(deserializedObject.RewardCardId, CultureInfo.InvariantCulture) );
                if (deserializedObject.MaskType != null) {
                    dic.Add("MaskType", deserializedObject.MaskType);
                }
                dic.Add("ItemId", System.Convert.ToString(deserializedObject.ItemId, CultureInfo.InvariantCulture) );
                dic.Add("PieceCount", System.Convert.ToString(deserializedObject.PieceCount, CultureInfo.InvariantCulture) );
            }
            
            return dic;
        }
    }
}
