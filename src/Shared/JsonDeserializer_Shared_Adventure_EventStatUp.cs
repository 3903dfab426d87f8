/*
 * Converts an Adventure.EventStatUp object to and from JSON text or a MiniJSON dictionary. The
 * object has two Int32 fields and one Int64 field. ParseJsonObject(string) deserializes the text
 * and passes the dictionary to the IDictionary overload. EncodeJsonString builds a dictionary with
 * EncodeJsonObject and then serializes it. Both isShorten branches use the same three full key
 * names, and GetConvertDictionary returns an empty map, so the flag does not change the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Adventure_EventStatUp 
    {
        public static string GetServiceName()
        {
            
            // No Service Name.
            
            return string.Empty;
        }
        
        /// <summary>
        /// Returns a new, empty dictionary for either value of isPropertyToShorten, because this
        /// type has no shortened property names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            
            return dictionary;
        }
        
        /// <summary>Adventure.EventStatUp のJsonStringをパースします</summary>
        /// <param name="jsonString">Json string.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(string jsonString, out Shared.Adventure.EventStatUp deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Fails when the text is not a JSON object or is an empty object such as "{}". In the
            // first case the as cast yields null. The out parameter still gets a default instance,
            // so callers never receive null.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Adventure.EventStatUp();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        
        /// <summary>Adventure.EventStatUp のIDictionaryをパースします</summary>
        /// <param name="d">D.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary d, out Shared.Adventure.EventStatUp deserializedObject, bool isShorten = true)
        {
            // The object is created before the branch so the out parameter is always assigned.
            // This overload returns true for any dictionary, even one with none of the three keys.
            deserializedObject = new Shared.Adventure.EventStatUp();
            if (isShorten)
            {
				
 deserializedObject.AddedValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedValue");;
 deserializedObject.AddedBonusValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedBonusValue");;
 // FinalValue is read as Int64, so it can hold a value such as 3000000000, which is above the
 // Int32 maximum of 2147483647.
 deserializedObject.FinalValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "FinalValue");;
            }
            else
            {
				
 deserializedObject.AddedValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedValue");;
 deserializedObject.AddedBonusValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int32>(d, "AddedBonusValue");;
 deserializedObject.FinalValue = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "FinalValue");;
            }
            
            return true;
        }
        
        /// <summary>Adventure.EventStatUp のStringを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(Shared.Adventure.EventStatUp deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>Adventure.EventStatUp のIDictionaryを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Adventure.EventStatUp deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null object yields an empty dictionary, which EncodeJsonString serializes as "{}".
            // Passing that text back to the string ParseJsonObject returns false.
            if (deserializedObject == null)
            {
                return d;
            }
            
            if (isShorten)
            {
				
 // Numbers are stored as invariant-culture strings, so AddedValue 1234 becomes "1234" with no
 // group separator in any current culture.
 d.Add("AddedValue", deserializedObject.AddedValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("AddedBonusValue", deserializedObject.AddedBonusValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("FinalValue", deserializedObject.FinalValue.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
				
 d.Add("AddedValue", deserializedObject.AddedValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("AddedBonusValue", deserializedObject.AddedBonusValue.ToString(CultureInfo.InvariantCulture));
				
 d.Add("FinalValue", deserializedObject.FinalValue.ToString(CultureInfo.InvariantCulture));
            }
            
            return d;
        }
    }
}
