/*
 * Converts ServerStatusData records to and from MiniJSON values. Json.Deserialize turns a JSON
 * string into a dictionary, and a non-empty one is passed to the IDictionary overload, which fills
 * a new record through BaseJsonDeserializer.ParseValue: Host as String, three memory figures as
 * Int64 and three counts as Int32. Encoding writes the numbers as invariant-culture strings into a
 * dictionary that Json.Serialize turns into text. The shorten flags pick branches with the same
 * keys, so they have no effect in either direction. Calls share no state.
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
    public static class JsonDeserializer_Shared_DataClass_ServerStatusData
    {

        public static string GetServiceName()
        {
            return string.Empty;
        }



        /// <summary>
        /// Neither branch adds anything, so either flag yields a new, empty map.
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

        public static Boolean ParseJsonObject(String jsonString, out ServerStatusData deserializedObject, Boolean isShorten = true)
        {

            IDictionary jsonDictionary = Json.Deserialize(jsonString) as IDictionary;
            // Returns false only for an empty object or input that is not a JSON object. Any non-empty object, even one with none of
            // the expected keys, goes on and reports true.
            if (jsonDictionary == null || jsonDictionary.Count == 0)
            {
                deserializedObject = new ServerStatusData();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Building the record first means the out parameter is set before any read and no field is
        /// carried over from an earlier call. The memory fields use Int64 and the counts Int32,
        /// matching the types the encoder turns into strings.
        /// </summary>
        public static Boolean ParseJsonObject(IDictionary d, out ServerStatusData deserializedObject, Boolean isShorten = true)
        {
            deserializedObject = new ServerStatusData();
            if (isShorten)
            {
                deserializedObject.Host = BaseJsonDeserializer.ParseValue<String>(d, "Host");
                deserializedObject.LogCount = BaseJsonDeserializer.ParseValue<Int32>(d, "LogCount");
                deserializedObject.TotalMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "TotalMemory");
                deserializedObject.UsableMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "UsableMemory");
                deserializedObject.ServiceMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "ServiceMemory");
                deserializedObject.UserCount = BaseJsonDeserializer.ParseValue<Int32>(d, "UserCount");
                deserializedObject.RequestCount = BaseJsonDeserializer.ParseValue<Int32>(d, "RequestCount");
            }
            else
            {
                deserializedObject.Host = BaseJsonDeserializer.ParseValue<String>(d, "Host");
                deserializedObject.LogCount = BaseJsonDeserializer.ParseValue<Int32>(d, "LogCount");
                deserializedObject.TotalMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "TotalMemory");
                deserializedObject.UsableMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "UsableMemory");
                deserializedObject.ServiceMemory = BaseJsonDeserializer.ParseValue<Int64>(d, "ServiceMemory");
                deserializedObject.UserCount = BaseJsonDeserializer.ParseValue<Int32>(d, "UserCount");
                deserializedObject.RequestCount = BaseJsonDeserializer.ParseValue<Int32>(d, "RequestCount");
            }
            return true;
        }

        public static String EncodeJsonString(ServerStatusData deserializedObject, Boolean isShorten = true)
        {
            // A null record becomes {} through the empty dictionary below; parsing that text back
            // returns false and a blank record.
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(ServerStatusData deserializedObject, Boolean isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }

            if (isShorten)
            {
                // Only Host can be skipped: when it is null the key is omitted, and the six
                // numeric keys are still written, so a non-null record always gives at least six
                // entries.
                if (deserializedObject.Host != null)
                {
                    d.Add("Host", deserializedObject.Host);
                }
                d.Add("LogCount", deserializedObject.LogCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Int64 values are written in full as digit strings, so TotalMemory 8589934592,
                // beyond the Int32 range, is stored as "8589934592".
                d.Add("TotalMemory", deserializedObject.TotalMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("UsableMemory", deserializedObject.UsableMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ServiceMemory", deserializedObject.ServiceMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // UserCount and RequestCount, like LogCount, are Int32 and become strings such as
                // "15".
                d.Add("UserCount", deserializedObject.UserCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestCount", deserializedObject.RequestCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Same keys and conversions as the branch above.
                if (deserializedObject.Host != null)
                {
                    d.Add("Host", deserializedObject.Host);
                }
                d.Add("LogCount", deserializedObject.LogCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("TotalMemory", deserializedObject.TotalMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("UsableMemory", deserializedObject.UsableMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ServiceMemory", deserializedObject.ServiceMemory.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("UserCount", deserializedObject.UserCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestCount", deserializedObject.RequestCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }

    }
}
