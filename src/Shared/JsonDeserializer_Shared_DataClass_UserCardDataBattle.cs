/*
 * Converts UserCardDataBattle between object form and MiniJSON data. The object has nine scalar
 * fields: four of its own, then the same five keys the ShowCardInfo converter handles. Text is
 * deserialized and must be a non-empty JSON object before the dictionary overload reads each key
 * through BaseJsonDeserializer. Encoding turns every field into an invariant-culture string in a
 * dictionary, which EncodeJsonString serializes. Both isShorten branches are identical, so the
 * flag does not change any key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Keeps no state, so its methods need no setup or call order.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_UserCardDataBattle
    {
        /// <summary>
        /// Always returns an empty string for this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a new empty map for either flag value, so no key translation exists for this
        /// type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserCardDataBattle deserializedObject, bool isShorten = true)
        {
            // If the text decodes to an array or a scalar, the as-cast yields null and the method
            // returns false.
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Null and "{}" both yield a default UserCardDataBattle and false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.UserCardDataBattle();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true on every path once reached. SpeicialView is the one Boolean among the nine
        /// keys, and the rest are read as Int32.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserCardDataBattle deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.UserCardDataBattle();
            // The key names match the property names exactly in both branches, including
            // SpeicialView as spelled.
            if (isShorten)
            {
                { deserializedObject.Enhance = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Enhance"); }
                { deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "SpeicialView"); }
                { deserializedObject.Slot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Slot"); }
                { deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillLevel"); }
                { deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number"); }
                { deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Evolve"); }
                { deserializedObject.EvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EvolveOffset"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
                { deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex"); }
            }
            else
            {
                { deserializedObject.Enhance = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Enhance"); }
                { deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "SpeicialView"); }
                { deserializedObject.Slot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Slot"); }
                { deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SkillLevel"); }
                { deserializedObject.Number = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Number"); }
                { deserializedObject.Evolve = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Evolve"); }
                { deserializedObject.EvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EvolveOffset"); }
                { deserializedObject.Level = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Level"); }
                { deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex"); }
            }
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.UserCardDataBattle deserializedObject, bool isShorten = true)
        {
            // Serializes the dictionary built by EncodeJsonObject, so a null card is written as
            // "{}".
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserCardDataBattle deserializedObject, bool isShorten = true)
        {
            var ret = new Dictionary<string, object>();
            // A null card gives an empty dictionary rather than throwing.
            if (null == deserializedObject)
            {
                return ret;
            }

            // Ints are written as invariant-culture strings, so Slot 3 becomes "3" and Enhance -2
            // becomes "-2" whatever the thread culture is. SpeicialView is written as "True" or
            // "False", because Boolean.ToString ignores the provider.
            if (isShorten)
            {
                { ret.Add("Enhance", deserializedObject.Enhance.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SpeicialView", deserializedObject.SpeicialView.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Slot", deserializedObject.Slot.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SkillLevel", deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Evolve", deserializedObject.Evolve.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EvolveOffset", deserializedObject.EvolveOffset.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture)); }
            }
            else
            {
                { ret.Add("Enhance", deserializedObject.Enhance.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SpeicialView", deserializedObject.SpeicialView.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("Slot", deserializedObject.Slot.ToString(CultureInfo.InvariantCulture)); }
                { ret.Add("SkillLevel", deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture)); }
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
