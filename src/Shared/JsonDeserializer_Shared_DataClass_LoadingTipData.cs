/*
 * Converts LoadingTipData records to and from MiniJSON values. Parsing runs a JSON string through
 * Json.Deserialize, and when that gives a non-empty dictionary the IDictionary overload builds a
 * fresh record and fills Id, Title, Description and Weight through
 * BaseJsonDeserializer.ParseValue. Encoding goes the other way: EncodeJsonObject builds a
 * string-keyed dictionary and EncodeJsonString hands it to Json.Serialize. The isShorten and
 * isPropertyToShorten flags choose between branches that hold the same keys, so either setting
 * gives the same result. No state is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

using MiniJSON;
using Shared.DataClass;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;


namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_LoadingTipData
    {

        public static string GetServiceName()
        {
            return string.Empty;
        }



        /// <summary>
        /// Neither branch adds an entry, so callers get a new, empty map for either flag value and
        /// any lookup in it finds nothing.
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

        public static Boolean ParseJsonObject(String jsonString, out LoadingTipData deserializedObject, Boolean isShorten = true)
        {

            IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
            // Empty object yields a blank record and false. Non-dictionary JSON leaves the cast
            // null, and it too yields a blank record and false.
            if (jsonDictionary == null || jsonDictionary.Count == 0)
            {
                deserializedObject = new LoadingTipData();
                return false;
            }
            else
            {
                // Only a non-empty dictionary reaches the overload below, which reports true for
                // every input it is given.
                return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// The record is created before any key is read, so the out parameter is assigned on every
        /// path and fields never carry over from an earlier call. Both branches read the same four
        /// keys, and what a missing key turns into is decided by ParseValue.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out LoadingTipData deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new LoadingTipData();
            if (isShorten)
            {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
                deserializedObject.Title = BaseJsonDeserializer.ParseValue<String>(d, "Title");
                deserializedObject.Description = BaseJsonDeserializer.ParseValue<String>(d, "Description");
                deserializedObject.Weight = BaseJsonDeserializer.ParseValue<Int32>(d, "Weight");
            }
            else
            {
                deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
                deserializedObject.Title = BaseJsonDeserializer.ParseValue<String>(d, "Title");
                deserializedObject.Description = BaseJsonDeserializer.ParseValue<String>(d, "Description");
                deserializedObject.Weight = BaseJsonDeserializer.ParseValue<Int32>(d, "Weight");
            }
            return true;
        }

        public static String EncodeJsonString(LoadingTipData deserializedObject, Boolean isShorten = true)
        {
            // A null record becomes an empty dictionary below, so this yields {} and parsing that
            // text back returns false with a blank record.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(LoadingTipData deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Numbers go out as invariant-culture strings rather than JSON numbers: Id 42 is
                // written as "42" in quotes, the same on every device locale.
                d.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null Title leaves the key out instead of writing null, so only strings that
                // are set appear.
                if (deserializedObject.Title != null)
                {
                    d.Add("Title", deserializedObject.Title);
                }
                if (deserializedObject.Description != null)
                {
                    d.Add("Description", deserializedObject.Description);
                }
                d.Add("Weight", deserializedObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("Id", deserializedObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.Title != null)
                {
                    d.Add("Title", deserializedObject.Title);
                }
                if (deserializedObject.Description != null)
                {
                    d.Add("Description", deserializedObject.Description);
                }
                d.Add("Weight", deserializedObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }

    }
}
