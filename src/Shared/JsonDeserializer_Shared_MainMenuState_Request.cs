/*
 * Converts a main-menu request to and from MiniJSON dictionaries and strings, using either short
 * one-letter keys or full property names. The string parse overload deserializes the text and
 * hands the resulting dictionary to the dictionary overload, and EncodeJsonString wraps
 * EncodeJsonObject. The isShorten flag picks the key set on both paths, so sender and receiver
 * must pass the same value. GetConvertDictionary returns the same renamings as a standalone map in
 * either direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared {

//----------------------------------------------------------------------------------
public static class JsonDeserializer_Shared_MainMenuState_Request {
	public static string GetServiceName() {
		return Shared.MainMenuState.Request.ServiceName;
	}

	/// <summary>
	/// Builds a new map on every call, so callers may change it freely. With true it maps full
	/// names to short keys (RequestTimeMs → R); with false it maps the other way (R →
	/// RequestTimeMs). ProcessTimeMs and IsUserRegistered are not listed, which matches the parse
	/// and encode methods: they keep those two names in both modes.
	/// </summary>
	public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
		Dictionary<string, string> result = new Dictionary<string, string>();
		if( isPropertyToShorten ) {
			result.Add("RequestTimeMs", "R");
			result.Add("VersionTimeMs", "V");
			result.Add("LoginId", "L");
			result.Add("SessionId", "S");
		} else {
			result.Add("R", "RequestTimeMs");
			result.Add("V", "VersionTimeMs");
			result.Add("L", "LoginId");
			result.Add("S", "SessionId");
		}
		return result;
	}

	/// <summary>
	/// Returns false for any input that doesn't come back as a non-empty dictionary, such as a JSON
	/// array or {}. On that path the out value is still set to a new default request, so callers
	/// never receive null.
	/// </summary>
	public static bool ParseJsonObject(string jsonString, out Shared.MainMenuState.Request deserializedObject, bool isShorten = true) {
		IDictionary jsonObject = Json.Deserialize(jsonString) as IDictionary;
		if( jsonObject == null || jsonObject.Count == 0 ) {
			deserializedObject = new Shared.MainMenuState.Request();
			return false;
		}
		return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
	}

	/// <summary>
	/// Fills a new request field by field from the keys of the chosen mode. It returns true once
	/// every ParseValue call completes; this method does not itself check which keys were present.
	/// </summary>
	public static bool ParseJsonObject(IDictionary d, out Shared.MainMenuState.Request deserializedObject, bool isShorten = true) {
		deserializedObject = new Shared.MainMenuState.Request();
		if( isShorten ) {
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
		} else {
			deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
			deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
			deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
			deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
			deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
			deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
		}
		return true;
	}

	public static string EncodeJsonString(Shared.MainMenuState.Request deserializedObject, bool isShorten = true) {
		return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

	/// <summary>
	/// Numbers and the boolean are stored as invariant-culture strings, so the text doesn't vary
	/// with the machine's locale. For example, RequestTimeMs 1500 becomes "1500" and true becomes
	/// "True".
	/// </summary>
	public static Dictionary<string, object> EncodeJsonObject(Shared.MainMenuState.Request deserializedObject, bool isShorten = true) {
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// A null request yields an empty dictionary, which EncodeJsonString turns into {}; the
		// string parse overload would then reject that with false.
		if( deserializedObject == null ) {
			return dictionary;
		}
		if( isShorten ) {
			dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			// Null strings are left out rather than written as null, so the key is simply absent
			// from the output.
			if( deserializedObject.LoginId != null ) {
				dictionary.Add("L", deserializedObject.LoginId);
			}
			if( deserializedObject.SessionId != null ) {
				dictionary.Add("S", deserializedObject.SessionId);
			}
			dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		} else {
			dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
			dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
			if( deserializedObject.LoginId != null ) {
				dictionary.Add("LoginId", deserializedObject.LoginId);
			}
			if( deserializedObject.SessionId != null ) {
				dictionary.Add("SessionId", deserializedObject.SessionId);
			}
			dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
		}
		return dictionary;
	}
}

}
//----------------------------------------------------------------------------------
