/*
 * Converts a Dimension.Request object to and from JSON text or a MiniJSON dictionary, and exposes
 * the request's service name. Strings are parsed through Json.Deserialize and the IDictionary
 * overload. Encoding builds a dictionary and serializes it. With isShorten, RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId use the one-letter keys from GetConvertDictionary.
 * AutoMove, ProcessTimeMs and IsUserRegistered keep their full names in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Dimension_Request 
    {
        /// <summary>
        /// Returns the ServiceName value declared on Dimension.Request, unlike the response
        /// deserializers, which return an empty string.
        /// </summary>
        public static string GetServiceName()
        {
            return global::Shared.Dimension.Request.ServiceName;
        }
        
        /// <summary>
        /// With isPropertyToShorten true, maps full names to short ones, for example "SessionId" to
        /// "S". With false it returns the inverse, so "S" maps to "SessionId". Only four fields are
        /// listed, and Dictionary.Add would throw if a letter were repeated.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
				
 dictionary.Add ("RequestTimeMs", "R");
 dictionary.Add ("VersionTimeMs", "V");
 dictionary.Add ("LoginId", "L");
 dictionary.Add ("SessionId", "S");
            }
            else
            {
				
 dictionary.Add ("R", "RequestTimeMs");
 dictionary.Add ("V", "VersionTimeMs");
 dictionary.Add ("L", "LoginId");
 dictionary.Add ("S", "SessionId");
            }
            
            return dictionary;
        }
        
        /// <summary>Dimension.Request のJsonStringをパースします</summary>
        /// <param name="jsonString">Json string.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(string jsonString, out Shared.Dimension.Request deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Text that is not a JSON object, or the empty object "{}", gives false and leaves a
            // default Request in the out parameter.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Dimension.Request();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }
        
        /// <summary>Dimension.Request のIDictionaryをパースします</summary>
        /// <param name="d">D.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary d, out Shared.Dimension.Request deserializedObject, bool isShorten = true)
        {
            // The object is created first so the out parameter is always assigned. The method
            // returns true for any dictionary, even one with none of the expected keys.
            deserializedObject = new Shared.Dimension.Request();
            if (isShorten)
            {
				
 deserializedObject.AutoMove = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AutoMove");;
 // The short keys "R", "V", "L" and "S" must match both GetConvertDictionary and the keys
 // EncodeJsonObject writes. ProcessTimeMs has no entry in the map, so it is read by its full name
 // in both branches.
 deserializedObject.RequestTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");;
 deserializedObject.ProcessTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");;
 deserializedObject.VersionTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");;
 deserializedObject.LoginId = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "L");;
 deserializedObject.SessionId = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "S");;
 deserializedObject.IsUserRegistered = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");;
            }
            else
            {
				
 deserializedObject.AutoMove = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "AutoMove");;
 deserializedObject.RequestTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");;
 deserializedObject.ProcessTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");;
 deserializedObject.VersionTimeMs = global::Shared.BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");;
 deserializedObject.LoginId = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");;
 deserializedObject.SessionId = global::Shared.BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");;
 deserializedObject.IsUserRegistered = global::Shared.BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");;
            }
            
            return true;
        }
        
        /// <summary>Dimension.Request のStringを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(Shared.Dimension.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        
        /// <summary>Dimension.Request のIDictionaryを作成します</summary>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Dimension.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // A null request yields an empty dictionary, which EncodeJsonString serializes as
            // "{}".
            if (deserializedObject == null)
            {
                return d;
            }
            
            if (isShorten)
            {
				
 d.Add("AutoMove", deserializedObject.AutoMove.ToString(CultureInfo.InvariantCulture));
				
 // Long values are written as invariant-culture strings. A RequestTimeMs of 1700 becomes "R":
 // "1700" here and "RequestTimeMs": "1700" in the other branch.
 d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				
                // A null LoginId or SessionId is left out instead of being written as JSON null,
                // so that key is absent from the encoded text.
                if (deserializedObject.LoginId != null)
                {
					
 d.Add("L", deserializedObject.LoginId);
                }
				
                if (deserializedObject.SessionId != null)
                {
					
 d.Add("S", deserializedObject.SessionId);
                }
				
 // IsUserRegistered is written as "True" or "False" under its full name in both branches, because
 // the convert map has no short key for it.
 d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
				
 d.Add("AutoMove", deserializedObject.AutoMove.ToString(CultureInfo.InvariantCulture));
				
 d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				
 d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				
                if (deserializedObject.LoginId != null)
                {
					
 d.Add("LoginId", deserializedObject.LoginId);
                }
				
                if (deserializedObject.SessionId != null)
                {
					
 d.Add("SessionId", deserializedObject.SessionId);
                }
				
 d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            
            return d;
        }
    }
}
