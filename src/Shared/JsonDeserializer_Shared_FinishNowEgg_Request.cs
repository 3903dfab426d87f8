/*
 * Converts a FinishNowEgg request between JSON text, a parsed dictionary and the Request object.
 * Keys come in two forms: a short form with one-letter keys, or full property names. The string
 * parser calls Json.Deserialize and passes the dictionary on to the dictionary parser.
 * EncodeJsonObject builds a dictionary that EncodeJsonString then serializes. Both ends of a round
 * trip must pass the same isShorten value, because a value written under "R" is never looked up as
 * "RequestTimeMs".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using UnityEngine;
using Shared;
using Shared.DataClass;
using Shared.FinishNowEgg;

namespace Shared {
	public static class JsonDeserializer_Shared_FinishNowEgg_Request {
		public static string GetServiceName ()
		{
			return Shared.FinishNowEgg.Request.ServiceName;
		}

		/// <summary>
		/// Builds a renaming table for the four fields that have one-letter keys. true maps full
		/// name to short key (RequestTimeMs to "R"); false maps the reverse ("R" to RequestTimeMs).
		/// EggSlot, ProcessTimeMs and IsUserRegistered are absent because they use their full names
		/// in both forms.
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

		public static bool ParseJsonObject (string jsonString, out Shared.FinishNowEgg.Request deserializedObject, bool isShorten = true)
		{
			// The "as IDictionary" cast yields null for any top-level JSON that is not an object,
			// such as an array or a bare number, so that input fails the same way an empty object
			// does.
			var parsedJsonObjectOrNull = Json.Deserialize (jsonString) as IDictionary;
			if (parsedJsonObjectOrNull == null || parsedJsonObjectOrNull.Count == 0) {
				// On failure the out parameter still receives a fresh default Request, so callers
				// get an object, not null, alongside false.
				deserializedObject = new Shared.FinishNowEgg.Request ();
				return false;
			}

			return ParseJsonObject (parsedJsonObjectOrNull, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true without checking which keys exist; what a missing key produces is decided
		/// by BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.FinishNowEgg.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FinishNowEgg.Request();

			// common interface
			if (isShorten) {
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString (Shared.FinishNowEgg.Request deserializedObject, bool isShorten = true)
		{
			// A null request encodes to an empty dictionary, so this returns an empty JSON object
			// for it.
			return Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject (Shared.FinishNowEgg.Request deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return d;
			}

			// common interface
			if (isShorten) {
				// Numbers and the boolean are stored as strings with the invariant culture, so
				// EggSlot 3 becomes "3" and true becomes "True" regardless of regional settings.
				d.Add ("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				d.Add ("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is left out rather than written as JSON null, so the
				// reader finds no such key.
				if (deserializedObject.LoginId != null) {
					d.Add ("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("S", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				d.Add ("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				d.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add ("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("SessionId", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}

}
