/*
 * Maps a RewardBoxDataCash to and from a MiniJSON tree with two Int32 keys, FreeCash and Cash, and
 * one enum key, Type. Parsing reads the integers with ParseValue and the enum with ParseEnum.
 * Encoding writes all three as strings, so every key appears whenever the object is not null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;




namespace Shared
{
    using C = BaseJsonDeserializer;

    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataCash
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
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataCash deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // JSON that is not an object, or an empty object, gives false and a default
            // RewardBoxDataCash.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataCash();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true. Both isShorten branches read the same three keys.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataCash deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxDataCash();
            if (isShorten)
            {
                deserializedObject.FreeCash = C.ParseValue<System.Int32>(d, "FreeCash");
                deserializedObject.Cash = C.ParseValue<System.Int32>(d, "Cash");
                deserializedObject.Type = C.ParseEnum<Shared.DataClass.RewardBoxCashType>(d, "Type");
                
            }
            else
            {
                deserializedObject.FreeCash = C.ParseValue<System.Int32>(d, "FreeCash");
                deserializedObject.Cash = C.ParseValue<System.Int32>(d, "Cash");
                deserializedObject.Type = C.ParseEnum<Shared.DataClass.RewardBoxCashType>(d, "Type");
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataCash deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Null input returns an empty dictionary, which serializes as {}.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataCash deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // FreeCash = 500 and Cash = 0 encode as "500" and "0". Zero is written like any
                // other value, not skipped.
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Type is written by enum member name under the same key that the decoder reads
                // with ParseEnum.
                d.Add("Type", deserializedObject.Type.ToString());
                
            }
            else
            {
                d.Add("FreeCash", deserializedObject.FreeCash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Cash", deserializedObject.Cash.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString());
                
            }
            return d;
        }
    }
}
