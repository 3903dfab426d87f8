/*
 * Converts login request objects to and from MiniJSON dictionaries and JSON text, in a shortened
 * or full-name key layout. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId get one-letter
 * keys; ProcessTimeMs, the credential and device fields and the flags keep their full names in
 * either layout. Parsing from text goes through the dictionary overload, and encoding builds a
 * dictionary and then serializes it. The short keys belong to this type alone: "L" means LoginId
 * here but RequestLatency in the item-use response converter, so a message must be read with the
 * converter for its own type.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Shared;

namespace Shared
{
    /// <summary>
    /// Stateless: each call creates its own dictionary or Request, so calls do not depend on one
    /// another.
    /// </summary>
    public static class JsonDeserializer_Shared_Login_Request
    {
        /// <summary>
        /// Reads the name from the Login.Request type, so the constant is defined on the request
        /// class and only passed through here.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.Login.Request.ServiceName;
        }

        /// <summary>
        /// Same scheme as the other converters: full name to short key when true, and short key to
        /// full name when false, e.g. "SessionId" -&gt; "S" and "S" -&gt; "SessionId". There are
        /// only four entries; ProcessTimeMs has no entry and keeps its name in both layouts.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                d.Add("RequestTimeMs"                 , "R");
                d.Add("VersionTimeMs"                 , "V");
                d.Add("LoginId"                       , "L");
                d.Add("SessionId"                    , "S");
            }
            else
            {
                d.Add("R", "RequestTimeMs");
                d.Add("V", "VersionTimeMs");
                d.Add("L", "LoginId");
                d.Add("S", "SessionId");
            }

            return d;
        }

        /// <summary>
        /// Fails with a default Request when the text does not give a non-empty JSON object; for
        /// example, "{}", "null" and "[]" all return false. Otherwise it parses through the
        /// dictionary overload. The out value is never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.Login.Request deserializedObject, bool isShorten = true)
        {
            // The `as` cast yields null for any non-object result, so arrays and scalars fail the
            // check below instead of throwing.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Login.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true once it has a dictionary. Missing or mistyped keys are handled
        /// inside BaseJsonDeserializer, not reported here.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.Login.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.Login.Request();

            // Between the two branches only the keys for RequestTimeMs, VersionTimeMs, LoginId and
            // SessionId differ ("R", "V", "L", "S"); every other read uses the full property name.
            if (isShorten)
            {
                deserializedObject.Password                          = BaseJsonDeserializer.ParseValue<string>(d, "Password");                                                                         
                // Publisher is parsed from the enum's text name; EncodeJsonObject writes it the
                // same way with ToString.
                deserializedObject.Publisher                         = BaseJsonDeserializer.ParseEnum<Shared.Login.Publisher>(d, "Publisher");                                                         
                deserializedObject.DeviceToken                       = BaseJsonDeserializer.ParseValue<string>(d, "DeviceToken");                                                                      
                deserializedObject.DeviceType                        = BaseJsonDeserializer.ParseValue<string>(d, "DeviceType");                                                                       
                deserializedObject.DeviceId                          = BaseJsonDeserializer.ParseValue<string>(d, "DeviceId");                                                                         
                deserializedObject.StoreName                         = BaseJsonDeserializer.ParseValue<string>(d, "StoreName");                                                                        
                deserializedObject.IsGuest                           = BaseJsonDeserializer.ParseValue<bool>(d, "IsGuest");                                                                            
                // In this type "R" is RequestTimeMs, whereas the item-use response uses "R" for
                // ResponseTimeMs.
                deserializedObject.RequestTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "R");                                                                                  
                // ProcessTimeMs has no short key in GetConvertDictionary, so it is read under its
                // full name even in the shortened layout.
                deserializedObject.ProcessTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");                                                                      
                deserializedObject.VersionTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "V");                                                                                  
                deserializedObject.LoginId                           = BaseJsonDeserializer.ParseValue<string>(d, "L");                                                                                
                deserializedObject.SessionId                          = BaseJsonDeserializer.ParseValue<string>(d, "S");                                                                               
                // IsUserRegistered is also outside the short-key map and keeps its full name.
                deserializedObject.IsUserRegistered                   = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");                                                                   
            }
            else
            {
                // In the long layout every key equals its property name, matching the inverse map
                // from GetConvertDictionary.
                deserializedObject.Password                          = BaseJsonDeserializer.ParseValue<string>(d, "Password");                                                                         
                deserializedObject.Publisher                         = BaseJsonDeserializer.ParseEnum<Shared.Login.Publisher>(d, "Publisher");                                                         
                deserializedObject.DeviceToken                       = BaseJsonDeserializer.ParseValue<string>(d, "DeviceToken");                                                                      
                deserializedObject.DeviceType                        = BaseJsonDeserializer.ParseValue<string>(d, "DeviceType");                                                                       
                deserializedObject.DeviceId                          = BaseJsonDeserializer.ParseValue<string>(d, "DeviceId");                                                                         
                deserializedObject.StoreName                         = BaseJsonDeserializer.ParseValue<string>(d, "StoreName");                                                                        
                deserializedObject.IsGuest                           = BaseJsonDeserializer.ParseValue<bool>(d, "IsGuest");                                                                            
                deserializedObject.RequestTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");                                                                      
                deserializedObject.ProcessTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");                                                                      
                deserializedObject.VersionTimeMs                     = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");                                                                      
                deserializedObject.LoginId                           = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");                                                                          
                deserializedObject.SessionId                          = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");                                                                         
                deserializedObject.IsUserRegistered                   = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");                                                                   
            }

            return true;
        }

        public static string EncodeJsonString(Shared.Login.Request deserializedObject, bool isShorten = true)
        {
            // Serializes the map from EncodeJsonObject; a null Request therefore becomes "{}".
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Uses the same keys the parser reads in each layout, so output parsed with the same
        /// isShorten value finds every key written. A null Request returns an empty map. Numbers
        /// and booleans become invariant-culture strings; for example, RequestTimeMs 1500 becomes
        /// "R":"1500" in the short layout, and IsGuest false becomes "False". Publisher is written
        /// as its enum name.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.Login.Request deserializedObject, bool isShorten = true)
        {
            var o = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return o;
            }

            if (isShorten)
            {
                // String members are added only when they are not null, so parsing the output sees
                // them as absent keys rather than JSON nulls.
                if (deserializedObject.Password != null)
                    o.Add("Password"                          , deserializedObject.Password); 
                // Value-type members such as Publisher, IsGuest and the three times are always
                // added, so their keys are present in every non-null encoding.
                o.Add("Publisher"                         , deserializedObject.Publisher.ToString()); 
                if (deserializedObject.DeviceToken != null)
                    o.Add("DeviceToken"                       , deserializedObject.DeviceToken); 
                if (deserializedObject.DeviceType != null)
                    o.Add("DeviceType"                        , deserializedObject.DeviceType); 
                if (deserializedObject.DeviceId != null)
                    o.Add("DeviceId"                          , deserializedObject.DeviceId); 
                if (deserializedObject.StoreName != null)
                    o.Add("StoreName"                         , deserializedObject.StoreName); 
                o.Add("IsGuest"                           , deserializedObject.IsGuest.ToString(CultureInfo.InvariantCulture)); 
                o.Add("R"                                 , deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); 
                // ProcessTimeMs is written under its full name even here, mirroring the parser's
                // read.
                o.Add("ProcessTimeMs"                     , deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("V"                                 , deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); 
                // LoginId and SessionId take the short keys "L" and "S" only in this branch and
                // only when they are not null.
                if (deserializedObject.LoginId != null)
                    o.Add("L"                                 , deserializedObject.LoginId); 
                if (deserializedObject.SessionId != null)
                    o.Add("S"                                 , deserializedObject.SessionId); 
                o.Add("IsUserRegistered"                  , deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }
            else
            {
                // The long layout has the same members and null checks as the shortened branch;
                // only the four time and identity keys change to full names.
                if (deserializedObject.Password != null)
                    o.Add("Password"                          , deserializedObject.Password); 
                o.Add("Publisher"                         , deserializedObject.Publisher.ToString()); 
                if (deserializedObject.DeviceToken != null)
                    o.Add("DeviceToken"                       , deserializedObject.DeviceToken); 
                if (deserializedObject.DeviceType != null)
                    o.Add("DeviceType"                        , deserializedObject.DeviceType); 
                if (deserializedObject.DeviceId != null)
                    o.Add("DeviceId"                          , deserializedObject.DeviceId); 
                if (deserializedObject.StoreName != null)
                    o.Add("StoreName"                         , deserializedObject.StoreName); 
                o.Add("IsGuest"                           , deserializedObject.IsGuest.ToString(CultureInfo.InvariantCulture)); 
                o.Add("RequestTimeMs"                     , deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("ProcessTimeMs"                     , deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); 
                o.Add("VersionTimeMs"                     , deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); 
                if (deserializedObject.LoginId != null)
                    o.Add("LoginId"                           , deserializedObject.LoginId); 
                if (deserializedObject.SessionId != null)
                    o.Add("SessionId"                         , deserializedObject.SessionId); 
                // IsUserRegistered keeps its full-name key in both layouts, matching both parser
                // branches.
                o.Add("IsUserRegistered"                  , deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); 
            }

            return o;
        }
    }
}
