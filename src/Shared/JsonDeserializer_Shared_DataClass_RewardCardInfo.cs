/*
 * Converts RewardCardInfo's Number and Count to and from MiniJSON data. The text is parsed with
 * Json.Deserialize. If that yields a non-empty object, the dictionary overload reads both values
 * into a new instance. Encoding writes them back as invariant-culture strings under the same
 * names. isShorten and the convert map make no difference for this type.
 */
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Collections;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_RewardCardInfo
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        /// <summary>
        /// Input that is not a non-empty JSON object gives false plus a new RewardCardInfo; the out
        /// value is never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardCardInfo deserializedObject, bool isShorten = true)
        {
            var jsonServer = Json.Deserialize(jsonString) as IDictionary;
            if (jsonServer == null || jsonServer.Count == 0)
            {
                deserializedObject = new Shared.DataClass.RewardCardInfo();
                return false;
            }
            return ParseJsonObject(jsonServer, out deserializedObject, isShorten);
        }

        /// <summary>
        /// This method has no false return. Both fields come from ParseValue with full key names in
        /// either branch.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardCardInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.RewardCardInfo();
            if (isShorten)
            {

                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");


                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");

            }
            else
            {

                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");


                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");

            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.RewardCardInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for null. Otherwise it returns exactly two keys: Number 7
        /// and Count 3 become {"Number":"7","Count":"3"} once Json.Serialize runs.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardCardInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {

                dic.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("Count", deserializedObject.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {

                dic.Add("Number", deserializedObject.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));


                dic.Add("Count", deserializedObject.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));

            }


            return dic;
        }

    }
}
