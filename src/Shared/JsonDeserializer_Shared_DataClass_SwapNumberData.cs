/*
 * Converts SwapNumberData records, with three Int32 fields Type, Before and After, to and from
 * MiniJSON values. A JSON string goes through Json.Deserialize, and a non-empty dictionary is
 * passed to the IDictionary overload, which fills a new record with
 * BaseJsonDeserializer.ParseValue. Encoding writes each field as an invariant-culture string into
 * a dictionary that Json.Serialize turns into text. The shorten flags pick identical branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using MiniJSON;
using Shared.DataClass;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;


namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_SwapNumberData
    {

        public static string GetServiceName()
        {
            return string.Empty;
        }



        /// <summary>
        /// Both branches are empty, so the map returned is empty for either flag.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(Boolean isPropertyToShorten = true)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return result;
        }

        public static Boolean ParseJsonObject(String jsonString, out SwapNumberData deserializedObject, Boolean isShorten = true)
        {

            IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
            // Empty input object gives a new blank record and false. A non-object JSON value makes
            // the cast null and also takes this branch.
            if (jsonDictionary == null || jsonDictionary.Count == 0)
            {
                deserializedObject = new SwapNumberData();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// A new record is created before any read, so the out value is always set; the method
        /// returns true whatever the three keys hold.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out SwapNumberData deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new SwapNumberData();
            if (isShorten)
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<Int32>(d, "Type");
                deserializedObject.Before = BaseJsonDeserializer.ParseValue<Int32>(d, "Before");
                deserializedObject.After = BaseJsonDeserializer.ParseValue<Int32>(d, "After");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<Int32>(d, "Type");
                deserializedObject.Before = BaseJsonDeserializer.ParseValue<Int32>(d, "Before");
                deserializedObject.After = BaseJsonDeserializer.ParseValue<Int32>(d, "After");
            }
            return true;
        }

        public static String EncodeJsonString(SwapNumberData deserializedObject, Boolean isShorten = true)
        {
            // A null record serializes as {}, which the string parser then rejects with false and
            // a blank record.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SwapNumberData deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // All three fields are value types and always written, so a non-null record always
                // gives exactly three keys; Before 10 and After 20 are stored as "10" and "20".
                d.Add("Type", deserializedObject.Type.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Before", deserializedObject.Before.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("After", deserializedObject.After.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Identical to the branch above.
                d.Add("Type", deserializedObject.Type.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Before", deserializedObject.Before.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("After", deserializedObject.After.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }

    }
}
