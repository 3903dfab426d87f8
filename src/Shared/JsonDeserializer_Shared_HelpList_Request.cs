/*
 * Converts a help-list request to and from JSON through MiniJSON, with the same two key modes as
 * the help-detail request converter but without a HelpIndex field. The string overloads wrap the
 * dictionary overloads, which hold all the field mapping. In shortened mode RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId use R, V, L and S. ProcessTimeMs and IsUserRegistered keep
 * their full names in both modes. Encoding and parsing must use the same flag for the renamed
 * fields to round-trip.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_HelpList_Request
	{
		public static string GetServiceName ()
		{
			return Shared.HelpList.Request.ServiceName;
		}

		/// <summary>
		/// Returns a new table on each call. True maps full names to short keys, and false maps
		/// short keys to full names. Only the four renamed fields appear in it.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string> ();
			if (isPropertyToShorten) {
				convertDictionary.Add ("RequestTimeMs", "R");
				convertDictionary.Add ("VersionTimeMs", "V");
				convertDictionary.Add ("LoginId", "L");
				convertDictionary.Add ("SessionId", "S");
			} else {
				convertDictionary.Add ("R", "RequestTimeMs");
				convertDictionary.Add ("V", "VersionTimeMs");
				convertDictionary.Add ("L", "LoginId");
				convertDictionary.Add ("S", "SessionId");
			}
			return convertDictionary;
		}

		/// <summary>
		/// A JSON value that is not an object becomes null through the cast. Null or an empty
		/// object returns false and still hands back a default instance, never null.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.HelpList.Request deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0) {
				deserializedObject = new Shared.HelpList.Request ();
				return false;
			}

			return ParseJsonObject (dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always succeeds and returns a fresh instance; each field is read under the key for the
		/// chosen mode. How absent keys are filled is decided by BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.HelpList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.HelpList.Request ();

			if (isShorten) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string> (d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			} else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string> (d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString (Shared.HelpList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = EncodeJsonObject (deserializedObject, isShorten);
			return MiniJSON.Json.Serialize (d);
		}

		/// <summary>
		/// Values are written as invariant-culture strings. For example, VersionTimeMs 42 becomes
		/// "42" under "V" in shortened mode, or under "VersionTimeMs" otherwise. A null request
		/// gives an empty dictionary instead of throwing.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.HelpList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object> ();

			if (deserializedObject == null) {
				return d;
			}

			if (isShorten) {
				d.Add ("R", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("V", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
				// LoginId and SessionId are added only when not null, so a null value leaves the
				// key out entirely.
				if (deserializedObject.LoginId != null) {
					d.Add ("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("S", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			} else {
				d.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					d.Add ("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("SessionId", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			}

			return d;
		}

	}
}
