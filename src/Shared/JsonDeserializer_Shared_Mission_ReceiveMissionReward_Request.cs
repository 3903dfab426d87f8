/*
 * Converts the ReceiveMissionReward request between MiniJSON's parsed dictionary and the Request
 * object, with string wrappers for parsing and encoding. In the short scheme four fields are
 * renamed to single letters: RequestTimeMs to R, VersionTimeMs to V, LoginId to L, and SessionId
 * to S. MissionId, ProcessTimeMs and IsUserRegistered keep their full names in both schemes.
 * Unlike the other converters here, GetServiceName returns the request type's ServiceName.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_Mission_ReceiveMissionReward_Request
	{
		/// <summary>
		/// Reads the static ServiceName defined on the request type itself.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.Mission.ReceiveMissionReward.Request.ServiceName;
		}
		
		/// <summary>
		/// With true, maps the four renamed properties to their letters; with false, maps letters
		/// back to names. "R" and "L" mean other fields in the MessageRead response, so a map is
		/// only valid for its own message type.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			}
			else
			{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}
		
		/// <summary>
		/// Returns false, with a new default request, when the text is not a JSON object or the
		/// object is empty.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Mission.ReceiveMissionReward.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.Mission.ReceiveMissionReward.Request();
				return false;
			}
			return ParseJsonObject (d as System.Collections.IDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. Keys that are not renamed are read under the same name in both
		/// branches, so only R, V, L and S depend on the flag.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.Mission.ReceiveMissionReward.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Mission.ReceiveMissionReward.Request ();
			if (isShorten == true)
			{
				// MissionId is read under its full name even in the short scheme.
				deserializedObject.MissionId = (int)BaseJsonDeserializer.ParseValue<int>(d, "MissionId");
				deserializedObject.RequestTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs keeps its full name here too, although "T" stands for it in the
				// MessageRead response.
				deserializedObject.ProcessTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = (string)BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = (string)BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.MissionId = (int)BaseJsonDeserializer.ParseValue<int>(d, "MissionId");
				deserializedObject.RequestTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = (string)BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = (string)BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.Mission.ReceiveMissionReward.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Builds the dictionary that the dictionary ParseJsonObject reads back. Null input gives
		/// an empty dictionary.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.Mission.ReceiveMissionReward.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}
			if (isShorten == true)
			{
				d.Add ("MissionId", deserializedObject.MissionId.ToString (System.Globalization.CultureInfo.InvariantCulture));
				// Times are written as invariant-culture digit strings. A RequestTimeMs of 1500
				// becomes "1500" under key "R".
				d.Add ("R", deserializedObject.RequestTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("V", deserializedObject.VersionTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				// LoginId and SessionId are left out when null, so the parser later finds those
				// keys absent.
				if (deserializedObject.LoginId != null)
				{
					d.Add ("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add ("S", deserializedObject.SessionId);
				}
				// Booleans are written as "True" or "False" through ToString.
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch writes the same seven fields in the same order as the short
				// branch.
				d.Add ("MissionId", deserializedObject.MissionId.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add ("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add ("SessionId", deserializedObject.SessionId);
				}
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
