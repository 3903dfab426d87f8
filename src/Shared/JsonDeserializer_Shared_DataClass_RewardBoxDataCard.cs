/*
 * Maps a RewardBoxDataCard to and from a MiniJSON tree with four Int32 keys and one Boolean key,
 * CardSpeicialView. Parsing reads each key with BaseJsonDeserializer.ParseValue from the
 * dictionary that MiniJSON produces. Encoding writes every property as invariant-culture text.
 * Because all properties are value types, every key is present in the encoded output whenever the
 * card is not null.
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

    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataCard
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
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataCard deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A JSON array, a scalar or an empty object returns false, leaving a default card in
            // the out value.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataCard();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true whenever a dictionary is supplied. isShorten selects between two branches
        /// that read identical keys.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataCard deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxDataCard();
            if (isShorten)
            {
                deserializedObject.CardNumber = C.ParseValue<System.Int32>(d, "CardNumber");
                deserializedObject.CardLevel = C.ParseValue<System.Int32>(d, "CardLevel");
                deserializedObject.CardEnhance = C.ParseValue<System.Int32>(d, "CardEnhance");
                deserializedObject.CardEvolve = C.ParseValue<System.Int32>(d, "CardEvolve");
                // The key name is used exactly as spelled here. The encoder writes the same
                // spelling, so the two directions match.
                deserializedObject.CardSpeicialView = C.ParseValue<System.Boolean>(d, "CardSpeicialView");
                
            }
            else
            {
                deserializedObject.CardNumber = C.ParseValue<System.Int32>(d, "CardNumber");
                deserializedObject.CardLevel = C.ParseValue<System.Int32>(d, "CardLevel");
                deserializedObject.CardEnhance = C.ParseValue<System.Int32>(d, "CardEnhance");
                deserializedObject.CardEvolve = C.ParseValue<System.Int32>(d, "CardEvolve");
                deserializedObject.CardSpeicialView = C.ParseValue<System.Boolean>(d, "CardSpeicialView");
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataCard deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// A null card yields an empty dictionary. Otherwise all five keys are added.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataCard deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Numbers are stored as strings: CardLevel = 12 encodes as "12" in invariant
                // culture, so the output does not depend on the machine's locale.
                d.Add("CardNumber", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardLevel", deserializedObject.CardLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardEnhance", deserializedObject.CardEnhance.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardEvolve", deserializedObject.CardEvolve.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Boolean.ToString with a format provider yields the capitalised "True" or
                // "False", not the JSON literals true or false.
                d.Add("CardSpeicialView", deserializedObject.CardSpeicialView.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            else
            {
                d.Add("CardNumber", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardLevel", deserializedObject.CardLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardEnhance", deserializedObject.CardEnhance.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardEvolve", deserializedObject.CardEvolve.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("CardSpeicialView", deserializedObject.CardSpeicialView.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            return d;
        }
    }
}
