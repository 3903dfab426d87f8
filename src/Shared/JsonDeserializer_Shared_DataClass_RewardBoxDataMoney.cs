/*
 * Maps a RewardBoxDataMoney, which has one Int32 property, Money, to and from a MiniJSON tree.
 * Decoding reads the Money key with BaseJsonDeserializer.ParseValue. Encoding writes it as an
 * invariant-culture string and serializes the dictionary with MiniJSON.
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

    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataMoney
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
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataMoney deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // JSON that is not an object, or {}, returns false and a default RewardBoxDataMoney.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataMoney();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true. Both branches read only the Money key.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataMoney deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxDataMoney();
            if (isShorten)
            {
                deserializedObject.Money = C.ParseValue<System.Int32>(d, "Money");
                
            }
            else
            {
                deserializedObject.Money = C.ParseValue<System.Int32>(d, "Money");
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataMoney deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Null input yields an empty dictionary. Otherwise the Money key is always present.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataMoney deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Money = -250 encodes as "-250". Invariant culture fixes the minus sign and
                // digits regardless of locale.
                d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            else
            {
                d.Add("Money", deserializedObject.Money.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            return d;
        }
    }
}
