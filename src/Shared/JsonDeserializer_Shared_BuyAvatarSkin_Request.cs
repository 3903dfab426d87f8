/*
 * Converts a BuyAvatarSkin request between its object form and a MiniJSON dictionary or string, in
 * either a short-key or a full-name key form chosen by a flag. Parsing goes from string to
 * dictionary through MiniJSON, then field by field into a fresh request; encoding builds a
 * dictionary field by field and hands it to MiniJSON. Only RequestTimeMs, VersionTimeMs, LoginId
 * and SessionId get one-letter keys, and every other field uses its property name in both forms.
 * The key lists in GetConvertDictionary, ParseJsonObject and EncodeJsonObject therefore have to
 * change together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
#region Enum

#endregion

#region Shared.BuyAvatarSkin.Request

public static class JsonDeserializer_Shared_BuyAvatarSkin_Request
{
    public static string GetServiceName()
    {
        return Shared.BuyAvatarSkin.Request.ServiceName;
    }
    
    /// <summary>
    /// Builds a fresh map on each call, either from property name to short key or the reverse; e.g.
    /// with true, "LoginId" maps to "L", and with false, "L" maps back to "LoginId". SkinIndex,
    /// ProcessTimeMs and IsUserRegistered have no entry because they are never renamed.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
    	// Save as a temp
		Dictionary<string, string> convertDic = new Dictionary<string, string>();
		
		// Property to Shorten
		if (isPropertyToShorten == true)
		{
			convertDic.Add("RequestTimeMs", "R");
			convertDic.Add("VersionTimeMs", "V");
			convertDic.Add("LoginId", "L");
			convertDic.Add("SessionId", "S");
		}
		
		// Shorten to Property
		else
		{
			convertDic.Add("R", "RequestTimeMs");
			convertDic.Add("V", "VersionTimeMs");
			convertDic.Add("L", "LoginId");
			convertDic.Add("S", "SessionId");
		}
		
		return convertDic;
    }

    /// <summary>
    /// Returns false, with a default-constructed request in the out parameter, when the text is not
    /// a non-empty JSON object; "{}" also takes this path because its Count is 0.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.BuyAvatarSkin.Request deserializedObject, bool isShorten = true)
    {
        // A non-object or invalid JSON string makes dict null, handled as an empty object.
        var dict = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
        if (dict == null || dict.Count <= 0)
        {
            deserializedObject = new Shared.BuyAvatarSkin.Request();
            return false;
        }
        return ParseJsonObject(dict, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Always returns true and always yields a new request; each field is read through
    /// BaseJsonDeserializer under the key for the chosen form, so the flag must match the form the
    /// dictionary was encoded in.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.BuyAvatarSkin.Request deserializedObject, bool isShorten = true)
	{
        deserializedObject = new Shared.BuyAvatarSkin.Request();
		if (isShorten == true)
		{
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkinIndex");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		else
		{
			deserializedObject.SkinIndex = BaseJsonDeserializer.ParseValue<int>(d, "SkinIndex");
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
		}
		return true;
	}
	
	public static string EncodeJsonString(Shared.BuyAvatarSkin.Request deserializedObject, bool isShorten = true)
	{
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	
	public static Dictionary<string, object> EncodeJsonObject(Shared.BuyAvatarSkin.Request deserializedObject, bool isShorten = true)
	{
		// Save as a temp
		Dictionary<string, object> d = new Dictionary<string, object>();
		// A null request encodes to an empty dictionary, which serializes to "{}" and makes the
		// string overload of ParseJsonObject return false.
		if (deserializedObject == null) return d;
		
		if (isShorten == true)
		{
			// Numbers go out as invariant-culture strings, e.g. a SkinIndex of 1500 becomes "1500"
			// with no group separator under any thread culture, and IsUserRegistered becomes
			// "True" or "False".
			d.Add("SkinIndex", deserializedObject.SkinIndex.ToString(CultureInfo.InvariantCulture));
			d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			// A null LoginId or SessionId is left out of the dictionary rather than written as a
			// null value.
			if (deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
			if (deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			d.Add("SkinIndex", deserializedObject.SkinIndex.ToString(CultureInfo.InvariantCulture));
			d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
			if (deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
			d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return d;
	}
}
#endregion
}
