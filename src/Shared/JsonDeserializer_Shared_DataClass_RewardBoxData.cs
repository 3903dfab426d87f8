/*
 * Maps a RewardBoxData to and from a MiniJSON tree with seven keys: two enums, two 64-bit integers
 * and three strings. Decoding goes from the string to an IDictionary, then through
 * BaseJsonDeserializer.ParseEnum or ParseValue for each key. Encoding writes every non-string
 * property as text and passes the dictionary to MiniJSON.Json.Serialize. The methods share no
 * state.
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

    public static class JsonDeserializer_Shared_DataClass_RewardBoxData
    {
        /// <summary>
        /// Returns an empty string for this type.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        /// <summary>
        /// Always returns an empty dictionary, because no renamed keys are defined for this type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dictionary;
        }
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxData deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // JSON that is not an object fails the as cast, and {} has no entries. Both return
            // false with a default RewardBoxData in the out value.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true for any supplied dictionary. The same keys are read on both branches of
        /// isShorten.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxData deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxData();
            if (isShorten)
            {
                // Enums go through ParseEnum rather than ParseValue, matching the encoder, which
                // writes them by name.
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
        public static string EncodeJsonString(Shared.DataClass.RewardBoxData deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Enum and integer properties are always written, since they cannot be null. Only the
        /// three string properties are skipped when null. A null object gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxData deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Enum ToString writes the member name. A value that has no named member is
                // written as its number instead.
                d.Add("Type", deserializedObject.Type.ToString());
                d.Add("Reason", deserializedObject.Reason.ToString());
                // Invariant culture keeps the digits free of group separators and locale-specific
                // signs. Seq = 1234567 is written as the string "1234567", not as a JSON number.
                d.Add("Seq", deserializedObject.Seq.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("TimeMs", deserializedObject.TimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if(deserializedObject.ReceiverId!=null) { d.Add("ReceiverId", deserializedObject.ReceiverId); }
                if(deserializedObject.Message!=null) { d.Add("Message", deserializedObject.Message); }
                if(deserializedObject.AddedInfo!=null) { d.Add("AddedInfo", deserializedObject.AddedInfo); }
                
            }
            else
            {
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
