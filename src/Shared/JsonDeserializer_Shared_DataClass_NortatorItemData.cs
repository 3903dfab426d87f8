/*
 * Maps a NortatorItemData to and from a MiniJSON key/value tree using seven keys named exactly
 * like its properties. Decoding goes from a JSON string through MiniJSON.Json.Deserialize into an
 * IDictionary, and then BaseJsonDeserializer.ParseValue reads each key. Encoding builds a
 * Dictionary<string, object> and hands it to MiniJSON.Json.Serialize. The class keeps no state, so
 * its methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;




namespace Shared
{
    using C = BaseJsonDeserializer;

    /// <summary>
    /// Converts NortatorItemData to and from JSON. Every field is a string, so values pass through
    /// unchanged in both directions.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_NortatorItemData
    {
        /// <summary>
        /// Returns an empty string, so no service name is attached to this data type.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        /// <summary>
        /// Returns a new, empty dictionary whatever isPropertyToShorten is, because no key renaming
        /// is defined for this type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dictionary;
        }
        /// <summary>
        /// Decodes the text and fills the result from the parsed object. The out value is never
        /// null: on failure the caller still gets a fresh NortatorItemData with every property at
        /// its default.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.NortatorItemData deserializedObject, bool isShorten=true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // The as cast gives null when the JSON is not an object, for example an array such as
            // [1,2]. An empty object {} passes the cast but has Count 0. Both cases return false
            // rather than a filled item.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new NortatorItemData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Always returns true and always builds a new instance. The key names read are the same
        /// whichever value isShorten has, so the flag does not change the result here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.NortatorItemData deserializedObject, bool isShorten=true)
        {
            deserializedObject = new NortatorItemData();
            if (isShorten)
            {
                // Each key is looked up on its own, so the order of keys in the JSON does not
                // matter.
                deserializedObject.Price = C.ParseValue<System.String>(d, "Price");
                deserializedObject.ItemType = C.ParseValue<System.String>(d, "ItemType");
                deserializedObject.GameID = C.ParseValue<System.String>(d, "GameID");
                deserializedObject.ItemID = C.ParseValue<System.String>(d, "ItemID");
                deserializedObject.MarketItemID = C.ParseValue<System.String>(d, "MarketItemID");
                deserializedObject.PriceTier = C.ParseValue<System.String>(d, "PriceTier");
                deserializedObject.PriceCash = C.ParseValue<System.String>(d, "PriceCash");
                
            }
            else
            {
                deserializedObject.Price = C.ParseValue<System.String>(d, "Price");
                deserializedObject.ItemType = C.ParseValue<System.String>(d, "ItemType");
                deserializedObject.GameID = C.ParseValue<System.String>(d, "GameID");
                deserializedObject.ItemID = C.ParseValue<System.String>(d, "ItemID");
                deserializedObject.MarketItemID = C.ParseValue<System.String>(d, "MarketItemID");
                deserializedObject.PriceTier = C.ParseValue<System.String>(d, "PriceTier");
                deserializedObject.PriceCash = C.ParseValue<System.String>(d, "PriceCash");
                
            }
            return true;
        }
        /// <summary>
        /// Serializes whatever EncodeJsonObject returns, so the rules for null input and omitted
        /// properties there apply to the text as well.
        /// </summary>
        public static string EncodeJsonString(Shared.DataClass.NortatorItemData deserializedObject, bool isShorten=true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Builds the key/value tree that MiniJSON serializes. Properties that are null are left
        /// out, so an item with only ItemID = "7" set encodes as {"ItemID":"7"}, and a null item
        /// gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.NortatorItemData deserializedObject, bool isShorten=true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                // Each key is added at most once, so Dictionary.Add cannot meet a duplicate key
                // here.
                if(deserializedObject.Price!=null) { d.Add("Price", deserializedObject.Price); }
                if(deserializedObject.ItemType!=null) { d.Add("ItemType", deserializedObject.ItemType); }
                if(deserializedObject.GameID!=null) { d.Add("GameID", deserializedObject.GameID); }
                if(deserializedObject.ItemID!=null) { d.Add("ItemID", deserializedObject.ItemID); }
                if(deserializedObject.MarketItemID!=null) { d.Add("MarketItemID", deserializedObject.MarketItemID); }
                if(deserializedObject.PriceTier!=null) { d.Add("PriceTier", deserializedObject.PriceTier); }
                if(deserializedObject.PriceCash!=null) { d.Add("PriceCash", deserializedObject.PriceCash); }
                
            }
            else
            {
                if(deserializedObject.Price!=null) { d.Add("Price", deserializedObject.Price); }
                if(deserializedObject.ItemType!=null) { d.Add("ItemType", deserializedObject.ItemType); }
                if(deserializedObject.GameID!=null) { d.Add("GameID", deserializedObject.GameID); }
                if(deserializedObject.ItemID!=null) { d.Add("ItemID", deserializedObject.ItemID); }
                if(deserializedObject.MarketItemID!=null) { d.Add("MarketItemID", deserializedObject.MarketItemID); }
                if(deserializedObject.PriceTier!=null) { d.Add("PriceTier", deserializedObject.PriceTier); }
                if(deserializedObject.PriceCash!=null) { d.Add("PriceCash", deserializedObject.PriceCash); }
                
            }
            return d;
        }
    }
}
