/*
 * Converts AccelEggFpCostInfo, which carries a single Costs integer array, to and from JSON
 * through MiniJSON. Parsing a string goes through the dictionary overload, which reads Costs via
 * BaseJsonDeserializer.ParseArray<int>. Encoding puts the result of
 * BaseJsonDeserializer.EncodeArray<int> under the same key and serializes it. Both isShorten
 * branches behave the same.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_AccelEggFpCostInfo
    {
        public static string GetServiceName() { return String.Empty; }
        /// <summary>
        /// Returns a new empty dictionary for either flag value.
        /// </summary>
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

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AccelEggFpCostInfo deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Text that is not a JSON object with at least one key gives false and a default
            // instance.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.DataClass.AccelEggFpCostInfo();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.AccelEggFpCostInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.AccelEggFpCostInfo();

            if (isShorten == true)
            {
                // How a missing or non-array Costs value is handled rests with ParseArray; this
                // method returns true regardless.
                deserializedObject.Costs = BaseJsonDeserializer.ParseArray<int>(d, "Costs");
            }
            else
            {
                deserializedObject.Costs = BaseJsonDeserializer.ParseArray<int>(d, "Costs");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.AccelEggFpCostInfo deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AccelEggFpCostInfo deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // Costs is added without a null check, so the key is present in every encoded
                // non-null object. Its value is whatever EncodeArray returns, even when it is
                // called with a null Costs.
                dic.Add("Costs", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Costs));
            }
            else
            {
                dic.Add("Costs", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.Costs));
            }
            return dic;
        }
    }
}
