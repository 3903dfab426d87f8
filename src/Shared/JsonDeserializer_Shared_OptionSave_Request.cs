/*
 * Converts an OptionSave request between objects and MiniJSON dictionaries or strings.
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId can be written under the letters R, V, L and
 * S, as GetConvertDictionary lists. OptionJson, ProcessTimeMs and IsUserRegistered always use full
 * names. The parser and encoder select keys from the same isShorten flag, so the two sides of an
 * exchange must agree on it.
 */
namespace Shared {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
	using UnityEngine;
	
	public static class JsonDeserializer_Shared_OptionSave_Request {
		public static string GetServiceName() {
			return Shared.OptionSave.Request.ServiceName;
		}
		
		/// <summary>
		/// With true the map goes from property name to short key, for example "VersionTimeMs" to
		/// "V". With false it is inverted, for example "L" to "LoginId". Only keys that actually
		/// change are listed, so absent names stay unchanged.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
			}
			else {
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
			}
			return dictionary;
		}
		
		/// <summary>
		/// Returns false with a default Request unless the text deserializes to a non-empty JSON
		/// object. Non-object JSON fails the cast to IDictionary and counts as empty.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.OptionSave.Request deserializedObject, bool isShorten = true) {
			IDictionary jsonDictionary = (Json.Deserialize(jsonString) as IDictionary);
			if (jsonDictionary == null || (jsonDictionary.Count == 0)) {
				deserializedObject = new Shared.OptionSave.Request();
				return false;
			}
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Reads the same seven fields in either mode; only the keys of the four renamed fields
		/// differ between branches. The method always returns true.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.OptionSave.Request deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.OptionSave.Request();
			if (isShorten) {
				deserializedObject.OptionJson = BaseJsonDeserializer.ParseValue<System.String>(d, "OptionJson");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.OptionJson = BaseJsonDeserializer.ParseValue<System.String>(d, "OptionJson");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.OptionSave.Request deserializedObject, bool isShorten = true) {
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for a null request. Otherwise non-null strings are added,
		/// and the numeric and bool fields are always added as invariant-culture strings.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.OptionSave.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return dictionary;
			}
			if (isShorten) {
				if (deserializedObject.OptionJson != null) {
					// OptionJson goes in as a plain string value, so serialization quotes and
					// escapes it rather than embedding it as a nested JSON object.
					dictionary.Add("OptionJson", deserializedObject.OptionJson);
				}
				// A RequestTimeMs of 0 is still written, as "0", because value-type fields have no
				// null check.
				dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					dictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					dictionary.Add("S", deserializedObject.SessionId);
				}
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				if (deserializedObject.OptionJson != null) {
					dictionary.Add("OptionJson", deserializedObject.OptionJson);
				}
				dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					dictionary.Add("SessionId", deserializedObject.SessionId);
				}
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
