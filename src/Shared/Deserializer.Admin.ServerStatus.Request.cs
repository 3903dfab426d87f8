/*
 * Converts Admin.ServerStatus.Request objects to and from MiniJSON data, with short or full key
 * names chosen by a flag. The string parser deserializes text and passes only a non-empty
 * dictionary to the IDictionary overload. EncodeJsonString wraps EncodeJsonObject in
 * MiniJSON.Json.Serialize. Only four of the six properties have letter keys; ProcessTimeMs and
 * IsUserRegistered keep their full names in both modes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_Admin_ServerStatus_Request
	{
		/// <summary>
		/// Returns the request type's ServiceName value, while both response converters return an
		/// empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return Admin.ServerStatus.Request.ServiceName;
		}

		/// <summary>
		/// Returns a new map on each call. Here R stands for RequestTimeMs, but in the response
		/// converters R is ResponseTimeMs, so each table only applies to its own type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			if (isPropertyToShorten)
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

		public static bool ParseJsonObject(string jsonString, out Admin.ServerStatus.Request deserializedObject, bool isShorten = true)
		{
			// A top-level value that is not an object, or an object with no members, makes this
			// return false with a default Request.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if (d == null || d.Count == 0)
			{
				deserializedObject = new Admin.ServerStatus.Request();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. Short mode reads R, V, L and S, while ProcessTimeMs and
		/// IsUserRegistered are read by full name in both branches.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Admin.ServerStatus.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Admin.ServerStatus.Request();

			if (isShorten)
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// Both branches read this key under its full name, so it is found whichever flag
				// the writer used.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Admin.ServerStatus.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Admin.ServerStatus.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> serializedDictionary = new Dictionary<string, object>();

			// A null request encodes to an empty dictionary, which the string parser would reject
			// on the way back.
			if (deserializedObject == null)
			{
				return serializedDictionary;
			}

			if (isShorten)
			{
				// Longs and the bool are stored as invariant-culture strings so the text does not
				// depend on the machine's culture; for example, RequestTimeMs 1500 gives
				// "R":"1500".
				serializedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// LoginId and SessionId are omitted when null, so the output may lack L and S
				// entirely.
				if (deserializedObject.LoginId != null)
					serializedDictionary.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					serializedDictionary.Add("S", deserializedObject.SessionId);
				serializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Writes the same six entries as the short branch, keyed by full property names.
				serializedDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				serializedDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
					serializedDictionary.Add("LoginId", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					serializedDictionary.Add("SessionId", deserializedObject.SessionId);
				serializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return serializedDictionary;
		}
	}
}
