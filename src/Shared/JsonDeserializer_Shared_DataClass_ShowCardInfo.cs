/*
 * Converts ShowCardInfo, a record of five integers, between object form and MiniJSON data. Text is
 * deserialized and checked to be a non-empty object before the dictionary overload reads each key
 * through BaseJsonDeserializer. Encoding builds a dictionary of invariant-culture strings, and
 * EncodeJsonString serializes it. Both isShorten branches use the same keys, and
 * GetConvertDictionary supplies no mapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ShowCardInfo
    {
        /// <summary>
        /// Always returns an empty string for this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The map is always empty regardless of the flag, so there are no shortened names to
        /// translate.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ShowCardInfo deserializedObject, bool isShorten = true)
        {
            // A JSON array or scalar at the top level fails the as-cast and is treated like bad
            // input.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Both null and "{}" produce a fresh default ShowCardInfo and a false result.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.ShowCardInfo();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true on every path, so the bool reports only that a dictionary was supplied;
        /// each of the five fields is read as Int32.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ShowCardInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.ShowCardInfo();
            // The branches are identical, so the same key names are read whether or not isShorten
            // is set.
            if (isShorten)
            {
                { deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number"); }
                { deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Evolve"); }
                { deserializedObject.EvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EvolveOffset"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
                { deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex"); }
            }
            else
            {
                { deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number"); }
                { deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Evolve"); }
                { deserializedObject.EvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EvolveOffset"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
                { deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex"); }
            }
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.ShowCardInfo deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary from EncodeJsonObject, so null input yields "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ShowCardInfo deserializedObject, bool isShorten = true)
        {
            var ret = new Dictionary<string, object>();
            // A null object yields an empty dictionary rather than an exception.
            if (null == deserializedObject)
            {
                return ret;
            }

            // Each int is stored as its invariant-culture string, for example Level 12 as "12" and
            // EvolveOffset -1 as "-1", so the JSON output carries quoted strings in place of
            // numbers.
            if (isShorten)
            {
                { ret.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Evolve", deserializedObject.Evolve.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EvolveOffset", deserializedObject.EvolveOffset.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { ret.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Evolve", deserializedObject.Evolve.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EvolveOffset", deserializedObject.EvolveOffset.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture)); }
            }
            return ret;
        }
    }
}
