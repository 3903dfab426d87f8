/*
 * Maps a RewardBoxDataForDb to and from a MiniJSON tree that has the same seven keys as
 * RewardBoxData, plus a nested object under RewardBoxDataSub. The nested part is handed to
 * JsonDeserializer_Shared_DataClass_RewardBoxDataSub in both directions, and isShorten is passed
 * down to it. Everything else follows the other converters: string to IDictionary to ParseValue or
 * ParseEnum per key on the way in, and Dictionary<string, object> to MiniJSON.Json.Serialize on
 * the way out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;




namespace Shared
{
    using C = BaseJsonDeserializer;

    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataForDb
    {
        /// <summary>
        /// Returns an empty string for this type.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        /// <summary>
        /// Always returns an empty dictionary, because no renamed keys are defined here.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dictionary;
        }
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataForDb deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object, or JSON that is not an object, returns false with a default
            // RewardBoxDataForDb before any nested parsing is tried.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataForDb();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true for any supplied dictionary. The sub-object is read first, then the enum,
        /// integer and string keys.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataForDb deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxDataForDb();
            if (isShorten)
            {
                // ParseClass receives the sub-converter's ParseJsonObject method group together
                // with isShorten, so nested decoding uses the same flag as the outer call.
                deserializedObject.RewardBoxDataSub = C.ParseClass<Shared.DataClass.RewardBoxDataSub>(d, "RewardBoxDataSub", isShorten, JsonDeserializer_Shared_DataClass_RewardBoxDataSub.ParseJsonObject);
                deserializedObject.Type = C.ParseEnum<Shared.DataClass.RewardBoxType>(d, "Type");
                deserializedObject.Reason = C.ParseEnum<Shared.DataClass.RewardBoxReason>(d, "Reason");
                deserializedObject.Seq = C.ParseValue<System.Int64>(d, "Seq");
                deserializedObject.TimeMs = C.ParseValue<System.Int64>(d, "TimeMs");
                deserializedObject.ReceiverId = C.ParseValue<System.String>(d, "ReceiverId");
                deserializedObject.Message = C.ParseValue<System.String>(d, "Message");
                deserializedObject.AddedInfo = C.ParseValue<System.String>(d, "AddedInfo");
                
            }
            else
            {
                deserializedObject.RewardBoxDataSub = C.ParseClass<Shared.DataClass.RewardBoxDataSub>(d, "RewardBoxDataSub", isShorten, JsonDeserializer_Shared_DataClass_RewardBoxDataSub.ParseJsonObject);
                deserializedObject.Type = C.ParseEnum<Shared.DataClass.RewardBoxType>(d, "Type");
                deserializedObject.Reason = C.ParseEnum<Shared.DataClass.RewardBoxReason>(d, "Reason");
                deserializedObject.Seq = C.ParseValue<System.Int64>(d, "Seq");
                deserializedObject.TimeMs = C.ParseValue<System.Int64>(d, "TimeMs");
                deserializedObject.ReceiverId = C.ParseValue<System.String>(d, "ReceiverId");
                deserializedObject.Message = C.ParseValue<System.String>(d, "Message");
                deserializedObject.AddedInfo = C.ParseValue<System.String>(d, "AddedInfo");
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataForDb deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Null input gives an empty dictionary. Otherwise the enum and integer keys are always
        /// written, and null references are skipped.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataForDb deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // The sub-object is stored as its own Dictionary<string, object>, which MiniJSON
                // serializes as a nested JSON object. Because the sub-converter writes no keys, a
                // non-null RewardBoxDataSub appears as "RewardBoxDataSub":{}, and a null one is
                // left out.
                if(deserializedObject.RewardBoxDataSub!=null) { d.Add("RewardBoxDataSub", JsonDeserializer_Shared_DataClass_RewardBoxDataSub.EncodeJsonObject(deserializedObject.RewardBoxDataSub, isShorten)); }
                d.Add("Type", deserializedObject.Type.ToString());
                d.Add("Reason", deserializedObject.Reason.ToString());
                // Seq and TimeMs are 64-bit values written as invariant-culture strings, so TimeMs
                // = 1500 becomes "1500".
                d.Add("Seq", deserializedObject.Seq.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if(deserializedObject.ReceiverId!=null) { d.Add("ReceiverId", deserializedObject.ReceiverId); }
                if(deserializedObject.Message!=null) { d.Add("Message", deserializedObject.Message); }
                if(deserializedObject.AddedInfo!=null) { d.Add("AddedInfo", deserializedObject.AddedInfo); }
                
            }
            else
            {
                if(deserializedObject.RewardBoxDataSub!=null) { d.Add("RewardBoxDataSub", JsonDeserializer_Shared_DataClass_RewardBoxDataSub.EncodeJsonObject(deserializedObject.RewardBoxDataSub, isShorten)); }
                d.Add("Type", deserializedObject.Type.ToString());
                d.Add("Reason", deserializedObject.Reason.ToString());
                d.Add("Seq", deserializedObject.Seq.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if(deserializedObject.ReceiverId!=null) { d.Add("ReceiverId", deserializedObject.ReceiverId); }
                if(deserializedObject.Message!=null) { d.Add("Message", deserializedObject.Message); }
                if(deserializedObject.AddedInfo!=null) { d.Add("AddedInfo", deserializedObject.AddedInfo); }
                
            }
            return d;
        }
    }
}
