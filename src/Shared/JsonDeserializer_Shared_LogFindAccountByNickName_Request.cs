/*
 * Converts a LogFindAccountByNickName request between objects and MiniJSON data. Four common
 * request fields can travel under one-letter keys. GetConvertDictionary describes that renaming:
 * RequestTimeMs as R, VersionTimeMs as V, LoginId as L and SessionId as S. NickName, ProcessTimeMs
 * and IsUserRegistered keep full names in both modes. Parsing and encoding must use the same
 * isShorten value; otherwise the four renamed fields are looked up under the wrong keys.
 */
namespace Shared {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
	using UnityEngine;
	
	public static class JsonDeserializer_Shared_LogFindAccountByNickName_Request {
		public static string GetServiceName() {
			return Shared.LogFindAccountByNickName.Request.ServiceName;
		}
		
		/// <summary>
		/// The direction flips with the flag: true maps full name to letter, and false maps letter
		/// back to full name. For example, "SessionId" maps to "S" with true, and "S" maps to
		/// "SessionId" with false. Only the four renamed keys appear, matching exactly the keys
		/// that differ between the two branches of the parser and encoder.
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
		/// Returns false with a default Request when MiniJSON does not produce a non-empty object,
		/// for example for an empty object or top-level array. It otherwise defers the result to
		/// the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.LogFindAccountByNickName.Request deserializedObject, bool isShorten = true) {
			IDictionary jsonDictionary = (Json.Deserialize(jsonString) as IDictionary);
			if (jsonDictionary == null || (jsonDictionary.Count == 0)) {
				deserializedObject = new Shared.LogFindAccountByNickName.Request();
				return false;
			}
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Picks the key set from isShorten and reads seven fields. The long, string and bool
		/// conversions are left to BaseJsonDeserializer. It returns true unconditionally, so
		/// callers cannot detect missing keys from the return value.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.LogFindAccountByNickName.Request deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.LogFindAccountByNickName.Request();
			if (isShorten) {
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.LogFindAccountByNickName.Request deserializedObject, bool isShorten = true) {
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null request yields an empty dictionary. Strings are written only when non-null. The
		/// three numeric fields and the bool are always written, as strings rather than JSON
		/// numbers or booleans. Each key in a branch is distinct, so Dictionary.Add cannot throw on
		/// duplicates.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.LogFindAccountByNickName.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return dictionary;
			}
			if (isShorten) {
				if (deserializedObject.NickName != null) {
					dictionary.Add("NickName", deserializedObject.NickName);
				}
				// Invariant formatting keeps the digits free of culture-specific signs. For
				// example, RequestTimeMs 1700000 becomes "1700000" under key "R".
				dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					dictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					dictionary.Add("S", deserializedObject.SessionId);
				}
				// bool formats as "True" or "False" with a capital letter, and is stored as a
				// string value.
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				if (deserializedObject.NickName != null) {
					dictionary.Add("NickName", deserializedObject.NickName);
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
