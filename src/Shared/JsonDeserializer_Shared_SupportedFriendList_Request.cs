/*
 * Converts a SupportedFriendList request to and from MiniJSON dictionaries and strings, in a
 * shortened or full key layout chosen by isShorten. The string overload of ParseJsonObject
 * deserializes the text and forwards it to the dictionary overload. EncodeJsonString wraps
 * EncodeJsonObject with Json.Serialize. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId
 * are renamed, so GetConvertDictionary, the parse branches and the encode branches must all list
 * the same four renames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared;
using Shared.BaseSocketItem;
using Shared.SupportedFriendList;

namespace Shared
{
public static class JsonDeserializer_Shared_SupportedFriendList_Request
{
    public static string GetServiceName()
    {
        // Returns the ServiceName constant declared on the request type.
        return Shared.SupportedFriendList.Request.ServiceName;
    }

    /// <summary>
    /// Maps the four renamed request members to one-letter keys, or back. Letters are chosen per
    /// class: here "R" is RequestTimeMs and "L" is LoginId, whereas the SupportEgg response table
    /// uses "R" for ResponseTimeMs and "L" for RequestLatency. A table therefore cannot be reused
    /// for another message type.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true)
    {
        Dictionary<string, string> convertDict = new Dictionary<string, string>();

        if ( isPropertyToShorten == true)
        {
            convertDict.Add("RequestTimeMs", "R");
            convertDict.Add("VersionTimeMs", "V");
            convertDict.Add("LoginId", "L");
            convertDict.Add("SessionId", "S");
        }
        else
        {
            convertDict.Add("R", "RequestTimeMs");
            convertDict.Add("V", "VersionTimeMs");
            convertDict.Add("L", "LoginId");
            convertDict.Add("S", "SessionId");
        }
        return convertDict;
    }

    /// <summary>
    /// Returns false with an empty Request when the text is not a non-empty JSON object; otherwise
    /// it returns the dictionary overload's result.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.SupportedFriendList.Request deserializedObject, bool isShorten = true)
    {
        IDictionary dictionary = null;
        dictionary = Json.Deserialize(jsonString) as IDictionary;
        // The as-cast above yields null for any non-object JSON, so arrays and scalars fail here
        // just like an empty object.
        if (dictionary == null || dictionary.Count == 0)
        {
            deserializedObject = new Shared.SupportedFriendList.Request();
            return false;
        }
        else
        {
            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }  
    }

    /// <summary>
    /// Always returns true. The two branches differ only in the keys used for the four renamed
    /// members.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.SupportedFriendList.Request deserializedObject, bool isShorten = true)
    {
        deserializedObject = new Shared.SupportedFriendList.Request();

        if ( isShorten == true)
        {
            deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<String>(d, "TargetId");
            deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<Int32>(d, "EggSlot");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            // ProcessTimeMs keeps its full name even in the shortened layout, unlike the response
            // converter, where it becomes "T".
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<String>(d, "TargetId");
            deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<Int32>(d, "EggSlot");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        return true;
    }

    public static string EncodeJsonString(Shared.SupportedFriendList.Request deserializedObject, bool isShorten = true)
    {
        string retString = Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        return retString;
    }

    /// <summary>
    /// A null request returns an empty dictionary. Null TargetId, LoginId and SessionId are
    /// omitted. EggSlot, the three times and IsUserRegistered are always written as
    /// invariant-culture strings, so EggSlot 2 becomes "2".
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.SupportedFriendList.Request deserializedObject, bool isShorten = true)
    {
        Dictionary<string, object> dictionaryRetData = new Dictionary<string, object>();
        if ( deserializedObject == null)
        {
            return dictionaryRetData;
        }

        if ( isShorten == true)
        {
            if ( deserializedObject.TargetId != null) dictionaryRetData.Add("TargetId", deserializedObject.TargetId);
            dictionaryRetData.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
            // In the shortened layout, RequestTimeMs 1000 becomes "R":"1000"; the else branch
            // writes "RequestTimeMs":"1000".
            dictionaryRetData.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            if ( deserializedObject.LoginId != null) dictionaryRetData.Add("L", deserializedObject.LoginId);
            if ( deserializedObject.SessionId != null) dictionaryRetData.Add("S", deserializedObject.SessionId);
            // IsUserRegistered is not in the conversion table, so it keeps its full name and is
            // written as "True" or "False" in both layouts.
            dictionaryRetData.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            if ( deserializedObject.TargetId != null) dictionaryRetData.Add("TargetId", deserializedObject.TargetId);
            dictionaryRetData.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            if ( deserializedObject.LoginId != null) dictionaryRetData.Add("LoginId", deserializedObject.LoginId);
            if ( deserializedObject.SessionId != null) dictionaryRetData.Add("SessionId", deserializedObject.SessionId);
            dictionaryRetData.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }

        return dictionaryRetData;
    }
}
}
