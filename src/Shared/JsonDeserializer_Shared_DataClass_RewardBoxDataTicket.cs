/*
 * Maps a RewardBoxDataTicket, which has one Int32 property, Ticket, to and from a MiniJSON tree.
 * Decoding reads the Ticket key with BaseJsonDeserializer.ParseValue. Encoding writes it as an
 * invariant-culture string and serializes the dictionary with MiniJSON.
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

    public static class JsonDeserializer_Shared_DataClass_RewardBoxDataTicket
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
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.RewardBoxDataTicket deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // JSON that is not an object, or {}, returns false and a default RewardBoxDataTicket.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new RewardBoxDataTicket();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true. Both branches read only the Ticket key.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.RewardBoxDataTicket deserializedObject, bool isShorten=true)
        {
            deserializedObject = new RewardBoxDataTicket();
            if (isShorten)
            {
                deserializedObject.Ticket = C.ParseValue<System.Int32>(d, "Ticket");
                
            }
            else
            {
                deserializedObject.Ticket = C.ParseValue<System.Int32>(d, "Ticket");
                
            }
            return true;
        }
        public static string EncodeJsonString(Shared.DataClass.RewardBoxDataTicket deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Null input yields an empty dictionary. Otherwise the Ticket key is always present.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.RewardBoxDataTicket deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Ticket = 3 encodes as the string "3", not the JSON number 3, and invariant
                // culture keeps the text the same on every locale.
                d.Add("Ticket", deserializedObject.Ticket.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            else
            {
                d.Add("Ticket", deserializedObject.Ticket.ToString(System.Globalization.CultureInfo.InvariantCulture));
                
            }
            return d;
        }
    }
}
