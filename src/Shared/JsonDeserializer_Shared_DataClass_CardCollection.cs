/*
 * Converts CardCollection objects to and from MiniJSON text. CardNumber is stored under key "N"
 * and CollectionBit under "B" when isShorten is true, and under the property names otherwise. The
 * string ParseJsonObject deserializes the text and hands the dictionary to the dictionary
 * overload. EncodeJsonString builds a dictionary with EncodeJsonObject and serializes it. Each
 * side reads or writes only one key set, so both must be called with the same isShorten value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CardCollection
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// With isPropertyToShorten true the map runs from property name to short key (CardNumber
        /// to N); with false it runs back (N to CardNumber). A new dictionary is built on each
        /// call.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                dict.Add("CardNumber", "N");
                dict.Add("CollectionBit", "B");
            }
            else
            {
                dict.Add("N", "CardNumber");
                dict.Add("B", "CollectionBit");
            }

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CardCollection deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // An empty object such as {} is rejected the same way as text that is not a JSON
            // object. Either way the out parameter gets a new default CardCollection and the
            // method returns false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.CardCollection();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CardCollection deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.CardCollection();

            if (isShorten)
            {
                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "N");
                deserializedObject.CollectionBit = BaseJsonDeserializer.ParseValue<int>(d, "B");
            }
            else
            {
                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "CardNumber");
                deserializedObject.CollectionBit = BaseJsonDeserializer.ParseValue<int>(d, "CollectionBit");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.CardCollection deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CardCollection deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                // Values are written as invariant-culture strings, so CardNumber 12 becomes
                // "N":"12", a quoted string rather than a bare number, whatever the current thread
                // culture.
                dict.Add("N", deserializedObject.CardNumber.ToString(CultureInfo.InvariantCulture));
                dict.Add("B", deserializedObject.CollectionBit.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                dict.Add("CardNumber", deserializedObject.CardNumber.ToString(CultureInfo.InvariantCulture));
                dict.Add("CollectionBit", deserializedObject.CollectionBit.ToString(CultureInfo.InvariantCulture));
            }

            return dict;
        }
    }
}
