/*
 * Converts SelectVoiceData records to and from MiniJSON values. A JSON string is turned into a
 * dictionary by Json.Deserialize; if that is non-empty, the IDictionary overload builds a new
 * record and reads Index and Type as Int32 and FileName and Content as String through
 * BaseJsonDeserializer.ParseValue. EncodeJsonObject turns a record back into a string-keyed
 * dictionary that EncodeJsonString serializes. The shorten flags select identical branches, so
 * output is the same either way.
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
    public static class JsonDeserializer_Shared_DataClass_SelectVoiceData
    {

        public static string GetServiceName()
        {
            return string.Empty;
        }



        /// <summary>
        /// Returns a new, empty map whatever the flag, since neither branch adds entries.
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

        public static Boolean ParseJsonObject(String jsonString, out SelectVoiceData deserializedObject, Boolean isShorten = true)
        {

            IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
            // An empty object, such as "{}", yields a blank record and false. If Json.Deserialize
            // returns something other than a dictionary, the cast gives null and the same applies.
            if (jsonDictionary == null || jsonDictionary.Count == 0)
            {
                deserializedObject = new SelectVoiceData();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// The out record is assigned first so it is set on every path; the method then reads the
        /// same four keys in either branch and returns true regardless of what they held.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out SelectVoiceData deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new SelectVoiceData();
            if (isShorten)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<Int32>(d, "Type");
                deserializedObject.FileName = BaseJsonDeserializer.ParseValue<String>(d, "FileName");
                deserializedObject.Content = BaseJsonDeserializer.ParseValue<String>(d, "Content");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<Int32>(d, "Type");
                deserializedObject.FileName = BaseJsonDeserializer.ParseValue<String>(d, "FileName");
                deserializedObject.Content = BaseJsonDeserializer.ParseValue<String>(d, "Content");
            }
            return true;
        }

        public static String EncodeJsonString(SelectVoiceData deserializedObject, Boolean isShorten = true)
        {
            // A null record encodes as {} here, and feeding that back to the string parser gives
            // false and a blank record.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(SelectVoiceData deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Index and Type are always written, so a non-null record never encodes to an
                // empty dictionary; Index 7 is stored as the quoted string "7".
                d.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are left out, not written as null: a record with FileName set and
                // Content null gives three keys.
                if (deserializedObject.FileName != null)
                {
                    d.Add("FileName", deserializedObject.FileName);
                }
                if (deserializedObject.Content != null)
                {
                    d.Add("Content", deserializedObject.Content);
                }
            }
            else
            {
                // Mirrors the branch above key for key.
                d.Add("Index", deserializedObject.Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.FileName != null)
                {
                    d.Add("FileName", deserializedObject.FileName);
                }
                if (deserializedObject.Content != null)
                {
                    d.Add("Content", deserializedObject.Content);
                }
            }
            return d;
        }

    }
}
