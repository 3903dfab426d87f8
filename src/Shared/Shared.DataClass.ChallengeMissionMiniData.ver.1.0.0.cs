/*
 * Converts ChallengeMissionMiniData, a single mission entry, to and from MiniJSON data. It is used
 * on its own and also, through delegates, by the ChallengeMissionListData converter for every
 * element of that type's List. Parsing reads Index, Name, the ChallengeMissionType enum,
 * LimitLevel and PrevMissionIndex under keys equal to the property names. Encoding writes integers
 * as invariant-culture strings, the enum as its ToString text, and Name only when it is not null.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData
    {
        public static string GetServiceName()
        {
            // Returns string.Empty on every call.
            string result = string.Empty;
            return result;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Returns an empty dictionary for either flag value, so no key renaming takes place.
            Dictionary<string, string> result = new Dictionary<string, string>();
            return result;
        }

        public static bool ParseJsonObject(string jsonString, out ChallengeMissionMiniData deserializedObject, bool isShorten = true)
        {
            IDictionary idicData = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Text that does not deserialize to a non-empty dictionary is rejected before any
            // field is read, and a default instance is handed back.
            if (idicData == null || idicData.Count == 0)
            {
                deserializedObject = new ChallengeMissionMiniData();
                return false;
            }

            return ParseJsonObject(idicData, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out ChallengeMissionMiniData deserializedObject, bool isShorten = true)
        {
            // Always returns true. This matters to the list converter, which receives this method
            // as its element parser.
            deserializedObject = new ChallengeMissionMiniData();
            if (isShorten)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
                // Type is read with ParseEnum, so its JSON value is handled as an enum by that
                // helper. The encoder writes the enum's ToString text.
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeMissionType>(d, "Type");
                deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LimitLevel");
                deserializedObject.PrevMissionIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PrevMissionIndex");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.ChallengeMissionType>(d, "Type");
                deserializedObject.LimitLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LimitLevel");
                deserializedObject.PrevMissionIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PrevMissionIndex");
            }

            return true;
        }

        public static string EncodeJsonString(ChallengeMissionMiniData deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(ChallengeMissionMiniData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // Null gives an empty dictionary. Inside the list converter, a null List element would
            // therefore encode as an empty object.
            if (deserializedObject == null)
            {
                return result;
            }

            if (isShorten)
            {
                // Integers become strings. For example, Index 7 and PrevMissionIndex 6 are written
                // as "7" and "6", not as JSON numbers.
                result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                // A null Name leaves the key out, so a decoded dictionary can have four keys
                // instead of five.
                if (deserializedObject.Name != null)
                {
                    result.Add("Name", deserializedObject.Name);
                }

                result.Add("Type", deserializedObject.Type.ToString());
                result.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
                result.Add("PrevMissionIndex", deserializedObject.PrevMissionIndex.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Identical to the branch above, so the output does not depend on isShorten.
                result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Name != null)
                {
                    result.Add("Name", deserializedObject.Name);
                }

                result.Add("Type", deserializedObject.Type.ToString());
                result.Add("LimitLevel", deserializedObject.LimitLevel.ToString(CultureInfo.InvariantCulture));
                result.Add("PrevMissionIndex", deserializedObject.PrevMissionIndex.ToString(CultureInfo.InvariantCulture));
            }

            return result;
        }
    }
}
