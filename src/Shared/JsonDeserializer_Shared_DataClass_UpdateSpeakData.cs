/*
 * Converts UpdateSpeakData records to and from MiniJSON data. The string parser deserializes the
 * text and hands the resulting dictionary to the dictionary overload, which fills Index and Dialog
 * through BaseJsonDeserializer.ParseValue. Encoding runs the other way: EncodeJsonString
 * serializes the dictionary that EncodeJsonObject builds. Every member is static and keeps no
 * state between calls. The isShorten flag picks between branches that are identical, so it never
 * changes the keys read or written.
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
    /// <summary>
    /// Converts UpdateSpeakData, made of an integer index and one dialogue string.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_UpdateSpeakData
    {

        /// <summary>
        /// Returns an empty string, so this converter reports no service name.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }



        /// <summary>
        /// Both branches are empty, so the caller gets a new, empty map whatever the flag is.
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

        public static Boolean ParseJsonObject(String jsonString, out UpdateSpeakData deserializedObject, Boolean isShorten = true)
        {

            // If the JSON is valid but not an object, such as an array, the cast yields null and
            // takes the same false branch as an empty object.
            IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
            // An empty object returns false with a blank record.
            if (jsonDictionary == null || jsonDictionary.Count == 0)
            {
                deserializedObject = new UpdateSpeakData();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Always reports success. A missing Dialog is left to ParseValue's String result.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out UpdateSpeakData deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new UpdateSpeakData();
            // Index and Dialog are read under the same full names in both branches.
            if (isShorten)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
                deserializedObject.Dialog = BaseJsonDeserializer.ParseValue<String>(d, "Dialog");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
                deserializedObject.Dialog = BaseJsonDeserializer.ParseValue<String>(d, "Dialog");
            }
            return true;
        }

        public static String EncodeJsonString(UpdateSpeakData deserializedObject, Boolean isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(UpdateSpeakData deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null record encodes to an empty dictionary, which EncodeJsonString serializes as
            // an empty object. Parsing that text back returns false.
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Index is always written as an invariant string, and Dialog only when it is
                // non-null. An encoded record may therefore hold just the Index key.
                d.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.Dialog != null)
                {
                    d.Add("Dialog", deserializedObject.Dialog);
                }
            }
            else
            {
                // As in the other branch, numbers are written with the invariant culture, for
                // example Index 12 becomes "12", so the device locale does not change the text.
                d.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.Dialog != null)
                {
                    d.Add("Dialog", deserializedObject.Dialog);
                }
            }
            return d;
        }

    }
}
