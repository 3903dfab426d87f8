/*
 * Converts a GetEggInfo request between JSON text, a parsed dictionary and the Request object,
 * using either one-letter keys or full property names. ParseJsonObject(string) deserializes with
 * MiniJSON, rejects anything that is not a non-empty object, then delegates to the dictionary
 * overload. That overload reads each field through BaseJsonDeserializer. The encoder mirrors it
 * field by field, and the isShorten flag must agree between the writer and the reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using UnityEngine;
using Shared;
using Shared.DataClass;
using Shared.GetEggInfo;

namespace Shared {
	public static class JsonDeserializer_Shared_GetEggInfo_Request {
		public static string GetServiceName ()
		{
			return Shared.GetEggInfo.Request.ServiceName;
		}

		/// <summary>
		/// The table covers only RequestTimeMs, VersionTimeMs, LoginId and SessionId, for example
		/// "V" for VersionTimeMs when true and the reverse when false. TargetId, ProcessTimeMs and
		/// IsUserRegistered use their full names in both forms and so are not listed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				dic.Add ("RequestTimeMs", "R");
				dic.Add ("VersionTimeMs", "V");
				dic.Add ("LoginId", "L");
				dic.Add ("SessionId", "S");
			} else {
				dic.Add ("R", "RequestTimeMs");
				dic.Add ("V", "VersionTimeMs");
				dic.Add ("L", "LoginId");
				dic.Add ("S", "SessionId");
			}
			return dic;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.GetEggInfo.Request deserializedObject, bool isShorten = true)
		{
			var parsedJsonObjectOrNull = Json.Deserialize (jsonString) as IDictionary;
			// A top-level JSON array or scalar becomes null through the cast, and an empty object
			// has Count 0, so both return false with a default Request.
			if (parsedJsonObjectOrNull == null || parsedJsonObjectOrNull.Count == 0) {
				deserializedObject = new Shared.GetEggInfo.Request ();
				return false;
			}

			return ParseJsonObject (parsedJsonObjectOrNull, out deserializedObject, isShorten);
		}

		/// <summary>
		/// isShorten only chooses which key names are read; TargetId, ProcessTimeMs and
		/// IsUserRegistered are read under the same key in both branches. The result is true
		/// whatever keys are present.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.GetEggInfo.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetEggInfo.Request();

			// common interface
			if (isShorten) {
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString (Shared.GetEggInfo.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}
		/// <summary>
		/// Returns an empty dictionary for a null request rather than throwing.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.GetEggInfo.Request deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return d;
			}

			// common interface
			if (isShorten) {
				// TargetId, LoginId and SessionId are added only when non-null, so a null value
				// produces no key at all, not a JSON null.
				if (deserializedObject.TargetId != null) {
					d.Add ("TargetId", deserializedObject.TargetId);
				}
				// Long values are written as invariant-culture strings, for example 1500 becomes
				// "1500", so the text never depends on the machine's culture.
				d.Add ("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add ("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("S", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				if (deserializedObject.TargetId != null) {
					d.Add ("TargetId", deserializedObject.TargetId);
				}
				d.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add ("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("SessionId", deserializedObject.SessionId);
				}
				// Boolean.ToString yields "True" or "False", so the flag travels as text, not as a
				// JSON boolean.
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}

}
