/*
 * Converts RewardTableData, of which only Index is carried, to and from JSON using MiniJSON and
 * BaseJsonDeserializer helpers. The string ParseJsonObject rejects anything that is not a
 * non-empty JSON object before delegating to the dictionary overload. EncodeJsonString serializes
 * the dictionary built by EncodeJsonObject. The isShorten flag selects between identical branches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_RewardTableData
    {
        public static string GetServiceName() { return String.Empty; }
        /// <summary>
        /// Yields a new empty dictionary whether or not properties are to be shortened.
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

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardTableData deserializedObject, bool isShorten = true)
        {
            var dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // A JSON array or scalar casts to null and "{}" has a count of zero; both return false
            // with a default RewardTableData.
            if (dic == null || dic.Count == 0)
            {
                deserializedObject = new Shared.DataClass.RewardTableData();
                return false;
            }
            return ParseJsonObject(dic, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.RewardTableData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.RewardTableData();

            if (isShorten == true)
            {
                // Index is read as an int under the same key the encoder writes. The method
                // returns true even when the key is absent, leaving that case to ParseValue.
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.RewardTableData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardTableData deserializedObject, bool isShorten = true)
        {
            var dic = new Dictionary<string, object>();
            if (deserializedObject == null) { return dic; }
            if ( isShorten == true )
            {
                // Index goes out as an invariant-culture string, so 42 becomes "42" and -1 becomes
                // "-1", independent of the thread culture.
                dic.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                dic.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
