/*
 * Converts CardSlotInfo's slot index, card number and CreatedTimeMs to and from MiniJSON data. The
 * string parser deserializes the text and passes any non-empty object to the dictionary overload,
 * which fills a new instance through BaseJsonDeserializer. The encoder writes each property as an
 * invariant-culture string under its full name. isShorten is accepted but changes nothing here:
 * both branches use identical keys and there is no nested type.
 */
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CardSlotInfo
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        /// <summary>
        /// Empty for both flag values, since CardSlotInfo has no short key names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        /// <summary>
        /// On failure the out value comes from the parameterless constructor. SlotIndex, CardNumber
        /// and CreatedTimeMs are therefore all 0, the same state the UserCardInfo constructor
        /// leaves when given a null card.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CardSlotInfo deserializedObject, bool isShorten = true)
        {
            var jsonServer = Json.Deserialize(jsonString) as IDictionary;
            if (jsonServer == null || jsonServer.Count == 0)
            {
                deserializedObject = new Shared.DataClass.CardSlotInfo();
                return false;
            }
            return ParseJsonObject(jsonServer, out deserializedObject, isShorten);
        }

        /// <summary>
        /// This method has no path that returns false. Each of the three properties is overwritten
        /// with whatever ParseValue yields for its key.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CardSlotInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.CardSlotInfo();
            if (isShorten)
            {

                deserializedObject.SlotIndex = BaseJsonDeserializer.ParseValue<int>(d, "SlotIndex");


                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "CardNumber");


                // Read as long, unlike the two int fields, because a millisecond count passes
                // int's limit of 2,147,483,647 in under 25 days.
                deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "CreatedTimeMs");

            }
            else
            {

                deserializedObject.SlotIndex = BaseJsonDeserializer.ParseValue<int>(d, "SlotIndex");


                deserializedObject.CardNumber = BaseJsonDeserializer.ParseValue<int>(d, "CardNumber");


                deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "CreatedTimeMs");

            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.CardSlotInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CardSlotInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Null yields an empty dictionary, serialized as {}, which ParseJsonObject(string)
            // answers with false.
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {

                // Values go out as strings; SlotIndex 12, for example, becomes "12". The invariant
                // culture keeps locale-specific signs or digits out of the output.
                dic.Add("SlotIndex", deserializedObject.SlotIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CardNumber", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CreatedTimeMs", deserializedObject.CreatedTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {

                dic.Add("SlotIndex", deserializedObject.SlotIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CardNumber", deserializedObject.CardNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("CreatedTimeMs", deserializedObject.CreatedTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }


            return dic;
        }

    }
}
