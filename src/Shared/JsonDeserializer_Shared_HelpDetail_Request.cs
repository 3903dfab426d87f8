/*
 * Converts a help-detail request object to and from JSON through MiniJSON, in one of two key modes
 * picked by a bool flag. Parsing goes from string to dictionary to object, and encoding goes from
 * object to dictionary to string. The dictionary-level methods do all the field mapping, and the
 * string methods only wrap them. In shortened mode only four fields get one-letter keys (R, V, L,
 * S), the same four listed by GetConvertDictionary. HelpIndex, ProcessTimeMs and IsUserRegistered
 * keep their full names in both modes. The writer and the reader must pass the same flag, or the
 * renamed fields are looked up under keys that are not there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_HelpDetail_Request
	{
		public static string GetServiceName ()
		{
			return Shared.HelpDetail.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new table on every call, so a caller may change it without affecting later
		/// calls. True maps full property names to short keys, and false maps short keys back to
		/// full names. Fields missing from the table are the ones whose key is the same in both
		/// modes.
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
		/// The "as" cast turns any top-level JSON that is not an object, such as an array or a
		/// number, into null. That case and an empty object both return false with a default
		/// instance, so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.HelpDetail.Request deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0) {
				deserializedObject = new Shared.HelpDetail.Request ();
				return false;
			}

			return ParseJsonObject (dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true and always assigns a new instance before reading, so the result is
		/// never null. What a missing or mistyped key yields is left to
		/// BaseJsonDeserializer.ParseValue. The two branches differ only in the keys used for
		/// RequestTimeMs, VersionTimeMs, LoginId and SessionId.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.HelpDetail.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.HelpDetail.Request ();

			if (isShorten) {
				deserializedObject.HelpIndex = BaseJsonDeserializer.ParseValue<int> (d, "HelpIndex");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string> (d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			} else {
				deserializedObject.HelpIndex = BaseJsonDeserializer.ParseValue<int> (d, "HelpIndex");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string> (d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString (Shared.HelpDetail.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = EncodeJsonObject (deserializedObject, isShorten);
			return MiniJSON.Json.Serialize (d);
		}

		/// <summary>
		/// Numbers and the bool are stored as invariant-culture strings, so the output is the same
		/// on any locale. For example, RequestTimeMs 1500 becomes "1500" under key "R", and
		/// IsUserRegistered true becomes "True". A null object gives an empty dictionary, which
		/// EncodeJsonString serializes as {}; the string ParseJsonObject then rejects that text
		/// with false.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.HelpDetail.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object> ();

			if (deserializedObject == null) {
				return d;
			}

			if (isShorten) {
				d.Add ("HelpIndex", deserializedObject.HelpIndex.ToString (CultureInfo.InvariantCulture));
				d.Add ("R", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("V", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
				// A null string is left out instead of being written as JSON null, so its key is
				// simply absent from the output.
				if (deserializedObject.LoginId != null) {
					d.Add ("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					d.Add ("S", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			} else {
				d.Add ("HelpIndex", deserializedObject.HelpIndex.ToString (CultureInfo.InvariantCulture));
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
