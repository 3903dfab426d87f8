/*
 * Converts CardEvolveInfo to and from MiniJSON dictionaries and strings. The string parser runs
 * Json.Deserialize and passes the result to the dictionary overload, which fills a new object
 * field by field through BaseJsonDeserializer. Encoding builds a Dictionary<string, object>, and
 * EncodeJsonString serializes it. The outer keys are full property names whatever isShorten says.
 * The flag only reaches the nested UserCardInfo serializer, so with isShorten true CardInfo's own
 * keys become single letters. No state is kept between calls, so each method can be used alone.
 */
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_CardEvolveInfo
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns an empty map for both flag values because this type's keys are never shortened;
        /// the UserCardInfo serializer's map is the one that lists letters.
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
        /// Returns false when the text is not a JSON object or is an empty object such as {}. Even
        /// then the out value is a new CardEvolveInfo, not null, so callers that ignore the result
        /// still get an instance.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CardEvolveInfo deserializedObject, bool isShorten = true)
        {
            // The as-cast gives null for unparseable text and also for arrays and scalars, so all
            // of these take the false branch.
            var jsonServer = Json.Deserialize(jsonString) as IDictionary;
            if (jsonServer == null || jsonServer.Count == 0)
            {
                deserializedObject = new Shared.DataClass.CardEvolveInfo();
                return false;
            }
            return ParseJsonObject(jsonServer, out deserializedObject, isShorten);
        }

        /// <summary>
        /// This method has no path that returns false. Whatever ParseValue or ParseClass yields for
        /// a key is assigned as is.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CardEvolveInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.CardEvolveInfo();
            if (isShorten)
            {

                deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");


                deserializedObject.PrevEvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "PrevEvolveCount");


                deserializedObject.PrevEvolveExp = BaseJsonDeserializer.ParseValue<long>(d, "PrevEvolveExp");



                // isShorten is passed down, so the nested card is read from letter keys A to L
                // when it is true and from full names when it is false, even though this object's
                // own keys are the same in both branches.
                deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);



                deserializedObject.ResultDeckNo = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckNo");


                deserializedObject.ResultDeckSlot = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckSlot");

            }
            else
            {

                deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");


                deserializedObject.PrevEvolveCount = BaseJsonDeserializer.ParseValue<int>(d, "PrevEvolveCount");


                deserializedObject.PrevEvolveExp = BaseJsonDeserializer.ParseValue<long>(d, "PrevEvolveExp");



                deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);



                deserializedObject.ResultDeckNo = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckNo");


                deserializedObject.ResultDeckSlot = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckSlot");

            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.CardEvolveInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CardEvolveInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // A null input gives an empty dictionary, which serializes as {}; the string parser
            // would then answer that text with false.
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {

                // Numbers are written as invariant-culture strings, not JSON numbers, so a
                // PrevEvolveExp of 1500000 becomes "1500000" under any thread culture.
                dic.Add("PrevLevel", deserializedObject.PrevLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("PrevEvolveCount", deserializedObject.PrevEvolveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("PrevEvolveExp", deserializedObject.PrevEvolveExp.ToString(System.Globalization.CultureInfo.InvariantCulture));



                // When CardInfo is null its key is left out entirely rather than written as a JSON
                // null.
                if (deserializedObject.CardInfo != null)
                {
                    dic.Add("CardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
                }


                dic.Add("ResultDeckNo", deserializedObject.ResultDeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("ResultDeckSlot", deserializedObject.ResultDeckSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {

                dic.Add("PrevLevel", deserializedObject.PrevLevel.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("PrevEvolveCount", deserializedObject.PrevEvolveCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("PrevEvolveExp", deserializedObject.PrevEvolveExp.ToString(System.Globalization.CultureInfo.InvariantCulture));



                if (deserializedObject.CardInfo != null)
                {
                    dic.Add("CardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
                }


                dic.Add("ResultDeckNo", deserializedObject.ResultDeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("ResultDeckSlot", deserializedObject.ResultDeckSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }


            return dic;
        }

    }
}
