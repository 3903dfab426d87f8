/*
 * Turns a Shared.AreaList.Request into a MiniJSON dictionary or string and back, with its keys
 * either shortened or full names. The string parse runs MiniJSON and passes the dictionary to the
 * dictionary parse. JsonDeserializer.ParseJsonObject<T>, EncodeJsonObject<T> and
 * GetConvertDictionary<T> find the dictionary parse, the dictionary encode and the key map here by
 * reflection. The key map and both branches of parse and encode must agree: only four fields
 * shorten, while ProcessTimeMs and IsUserRegistered keep their full names in both modes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.AreaList.Request to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_AreaList_Request
	{
		public static string GetServiceName()
		{
			return Shared.AreaList.Request.ServiceName;
		}

		/// <summary>
		/// Only the four fields with short keys appear, so renaming keys through this map leaves
		/// ProcessTimeMs and IsUserRegistered as they are. True maps "LoginId" to "L", and false
		/// maps "L" back to "LoginId".
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
				returnDictionary.Add("RequestTimeMs", "R");
				returnDictionary.Add("VersionTimeMs", "V");
				returnDictionary.Add("LoginId", "L");
				returnDictionary.Add("SessionId", "S");
			} else {
				returnDictionary.Add("R", "RequestTimeMs");
				returnDictionary.Add("V", "VersionTimeMs");
				returnDictionary.Add("L", "LoginId");
				returnDictionary.Add("S", "SessionId");
			}
			return returnDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.AreaList.Request deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Text that is not a JSON object, or is an empty object, gives false with a new
			// Request, so the out value is never null.
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.AreaList.Request();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Shared.AreaList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AreaList.Request();
			// Returns true whatever keys are present; what a missing key yields is left to
			// BaseJsonDeserializer.ParseValue.
			if (isShorten == true) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs has no short key, so it is read by its full name in both branches.
				// Giving it a short key means changing the map, both parse branches and both
				// encode branches together.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.AreaList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.AreaList.Request deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			// A null request encodes as an empty dictionary instead of throwing.
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				// Numbers go out as invariant-culture strings, so a time of 1700000000000 becomes
				// the text "1700000000000" on any locale.
				deserializedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null string leaves its key out instead of writing a null value.
				if (deserializedObject.LoginId != null) {
					deserializedDictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("S", deserializedObject.SessionId);
				}
				// bool.ToString writes "True" or "False".
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				deserializedDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					deserializedDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return deserializedDictionary;
		}
	}
}
