/*
 * Converts UserRewardInfo to and from MiniJSON data: four collections of cards and items plus two
 * int counters. The collections go through BaseJsonDeserializer.ParseArray and EncodeArray, each
 * given the element serializer's ParseJsonObject or EncodeJsonObject as a delegate. UserCardInfo
 * elements therefore use letter or full-name keys according to the isShorten passed here. This
 * object's own six keys are full names in both branches. Parsing starts from text via
 * Json.Deserialize or directly from a dictionary, and EncodeJsonString serializes the dictionary
 * that EncodeJsonObject builds.
 */
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserRewardInfo
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        /// <summary>
        /// Empty for both flag values; only the nested UserCardInfo elements have short keys.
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
        /// Text that is not a non-empty JSON object returns false and a new UserRewardInfo rather
        /// than null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserRewardInfo deserializedObject, bool isShorten = true)
        {
            var jsonServer = Json.Deserialize(jsonString) as IDictionary;
            if (jsonServer == null || jsonServer.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserRewardInfo();
                return false;
            }
            return ParseJsonObject(jsonServer, out deserializedObject, isShorten);
        }

        /// <summary>
        /// This method has no false path of its own. Each collection goes to ParseArray with its
        /// element parser, and isShorten is forwarded so the element parsers choose their key
        /// style.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserRewardInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserRewardInfo();
            if (isShorten)
            {

                // AddedCardInfos and BoxCardInfos share the UserCardInfo parser, so with isShorten
                // true their elements must use letter keys A to L.
                deserializedObject.AddedCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "AddedCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);



                deserializedObject.BoxCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "BoxCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);


                // The item collections use two different element types, each with its own
                // serializer: RewardItemData for AddedItemDatas and UserItemData for BoxItemDatas.
                deserializedObject.AddedItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardItemData>(d, "AddedItemDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);


                deserializedObject.BoxItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "BoxItemDatas", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);



                // The two counters are plain ints read by their full key names.
                deserializedObject.RewardBoxCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxCount");


                deserializedObject.RewardBoxRemove = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxRemove");

            }
            else
            {

                deserializedObject.AddedCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "AddedCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);



                deserializedObject.BoxCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "BoxCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);


                deserializedObject.AddedItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardItemData>(d, "AddedItemDatas", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);


                deserializedObject.BoxItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "BoxItemDatas", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);



                deserializedObject.RewardBoxCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxCount");


                deserializedObject.RewardBoxRemove = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxRemove");

            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.UserRewardInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Null gives an empty dictionary. Otherwise all six keys are added: the collections as
        /// whatever EncodeArray builds with the element encoder, and the counters as
        /// invariant-culture strings (a RewardBoxCount of 5 becomes "5").
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserRewardInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {

                // Unlike CardInfo in the CardEvolveInfo serializer, these keys are added whether
                // or not the collection is null, so EncodeArray alone decides what a null
                // collection becomes.
                dic.Add("AddedCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.AddedCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));



                dic.Add("BoxCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.BoxCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));


                dic.Add("AddedItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.AddedItemDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));


                dic.Add("BoxItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.BoxItemDatas, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));



                dic.Add("RewardBoxCount", deserializedObject.RewardBoxCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("RewardBoxRemove", deserializedObject.RewardBoxRemove.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {

                // The full-name form differs only in the isShorten value handed to EncodeArray,
                // which switches the card elements to full property names.
                dic.Add("AddedCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.AddedCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));



                dic.Add("BoxCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.BoxCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));


                dic.Add("AddedItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.AddedItemDatas, isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject));


                dic.Add("BoxItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.BoxItemDatas, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));



                dic.Add("RewardBoxCount", deserializedObject.RewardBoxCount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("RewardBoxRemove", deserializedObject.RewardBoxRemove.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }


            return dic;
        }

    }
}
