/*
 * Converts UserCardInfo to and from MiniJSON data in two key styles. With isShorten true, each of
 * the twelve properties is keyed by a single letter from A to L; otherwise it uses its full
 * property name. GetConvertDictionary exposes that pairing in either direction, while
 * ParseJsonObject and EncodeJsonObject hard-code the same pairs. All three must therefore change
 * together whenever a property is added or a letter is moved. The CardEvolveInfo and
 * UserRewardInfo serializers call into this class with their own isShorten value, so a nested card
 * follows its parent call's style.
 */
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserCardInfo
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        /// <summary>
        /// With true the map runs from property name to letter, and with false from letter to
        /// property name, so each result is the inverse of the other. Dictionary.Add would throw if
        /// two entries ever shared a key.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {

                dic.Add("SlotIndex", "A");


                dic.Add("CardNumber", "B");


                dic.Add("Level", "C");


                dic.Add("Exp", "D");


                dic.Add("EnhanceCount", "E");


                dic.Add("EvolveCount", "F");


                dic.Add("EvolveExp", "G");


                // The key string SpeicialView must match, letter for letter, the string used in
                // the full-name parse and encode branches below.
                dic.Add("SpeicialView", "H");


                dic.Add("CreatedTimeMs", "I");


                dic.Add("Locked", "J");


                dic.Add("EnhanceOverCount", "K");


                dic.Add("SelectedEvolveOffset", "L");
            }
            else
            {

                dic.Add("A", "SlotIndex");


                dic.Add("B", "CardNumber");


                dic.Add("C", "Level");


                dic.Add("D", "Exp");


                dic.Add("E", "EnhanceCount");


                dic.Add("F", "EvolveCount");


                dic.Add("G", "EvolveExp");


                dic.Add("H", "SpeicialView");


                dic.Add("I", "CreatedTimeMs");


                dic.Add("J", "Locked");


                dic.Add("K", "EnhanceOverCount");


                dic.Add("L", "SelectedEvolveOffset");
            }
            return dic;
        }

        /// <summary>
        /// Returns false when the text does not decode to a non-empty JSON object. Even then the
        /// out value is a new UserCardInfo, never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserCardInfo deserializedObject, bool isShorten = true)
        {
            var jsonServer = Json.Deserialize(jsonString) as IDictionary;
            if (jsonServer == null || jsonServer.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserCardInfo();
                return false;
            }
            return ParseJsonObject(jsonServer, out deserializedObject, isShorten);
        }

        /// <summary>
        /// isShorten must match the style the data was written in. Letter-keyed data read with
        /// false, or full-name data read with true, finds none of its keys, yet the method still
        /// returns true.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserCardInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserCardInfo();
            if (isShorten)
            {

                deserializedObject.SlotIndex = BaseJsonDeserializer.ParseValue<int>(d, "A");


                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "B");


                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "C");


                // Exp, EvolveExp and CreatedTimeMs are the three long fields; the rest are int or
                // bool. The type argument given to ParseValue has to match each property's type.
                deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "D");


                deserializedObject.EnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "E");


                deserializedObject.EvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "F");


                deserializedObject.EvolveExp = BaseJsonDeserializer.ParseValue<long>(d, "G");


                // H and J are the two bool fields. On the encode side they are written as the
                // strings "True" and "False".
                deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<bool>(d, "H");


                deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "I");


                deserializedObject.Locked = BaseJsonDeserializer.ParseValue<bool>(d, "J");


                deserializedObject.EnhanceOverCount = BaseJsonDeserializer.ParseValue<int>(d, "K");


                deserializedObject.SelectedEvolveOffset = BaseJsonDeserializer.ParseValue<int>(d, "L");

            }
            else
            {

                deserializedObject.SlotIndex = BaseJsonDeserializer.ParseValue<int>(d, "SlotIndex");


                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "CardNumber");


                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");


                deserializedObject.Exp = BaseJsonDeserializer.ParseValue<long>(d, "Exp");


                deserializedObject.EnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceCount");


                deserializedObject.EvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "EvolveCount");


                deserializedObject.EvolveExp = BaseJsonDeserializer.ParseValue<long>(d, "EvolveExp");


                deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<bool>(d, "SpeicialView");


                deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "CreatedTimeMs");


                deserializedObject.Locked = BaseJsonDeserializer.ParseValue<bool>(d, "Locked");


                deserializedObject.EnhanceOverCount = BaseJsonDeserializer.ParseValue<int>(d, "EnhanceOverCount");


                deserializedObject.SelectedEvolveOffset = BaseJsonDeserializer.ParseValue<int>(d, "SelectedEvolveOffset");

            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.UserCardInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Null gives an empty dictionary. Otherwise twelve keys are written in the chosen style.
        /// For example, SlotIndex 3, CardNumber 1001 and Locked true with isShorten true produce
        /// "A":"3", "B":"1001" and "J":"True".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserCardInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {

                dic.Add("A", deserializedObject.SlotIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("B", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("C", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("D", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("E", deserializedObject.EnhanceCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("F", deserializedObject.EvolveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("G", deserializedObject.EvolveExp.ToString(System.Globalization.CultureInfo.InvariantCulture));


                // bool.ToString yields "True" or "False" with a capital first letter, not a JSON
                // boolean, so readers of this output receive strings for H and J.
                dic.Add("H", deserializedObject.SpeicialView.ToString(System.Globalization.CultureInfo.InvariantCulture));


                // Longs such as CreatedTimeMs are written as strings too. This keeps values above
                // 2^53 exact for JSON readers that hold numbers as doubles.
                dic.Add("I", deserializedObject.CreatedTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("J", deserializedObject.Locked.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("K", deserializedObject.EnhanceOverCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("L", deserializedObject.SelectedEvolveOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {

                // The full-name form writes the same twelve values under their property names, the
                // keys the parser reads when isShorten is false.
                dic.Add("SlotIndex", deserializedObject.SlotIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CardNumber", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("Level", deserializedObject.Level.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("Exp", deserializedObject.Exp.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("EnhanceCount", deserializedObject.EnhanceCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("EvolveCount", deserializedObject.EvolveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("EvolveExp", deserializedObject.EvolveExp.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("SpeicialView", deserializedObject.SpeicialView.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CreatedTimeMs", deserializedObject.CreatedTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("Locked", deserializedObject.Locked.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("EnhanceOverCount", deserializedObject.EnhanceOverCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("SelectedEvolveOffset", deserializedObject.SelectedEvolveOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }


            return dic;
        }

    }
}
