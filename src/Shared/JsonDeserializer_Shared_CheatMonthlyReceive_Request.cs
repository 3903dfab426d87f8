/*
 * Converts a CheatMonthlyReceive.Request to and from MiniJSON dictionaries and JSON text. Four of
 * its fields can use either their full property names or one-letter keys. The string overload of
 * ParseJsonObject deserializes the text and delegates to the dictionary overload, and
 * EncodeJsonString wraps EncodeJsonObject the same way. GetConvertDictionary, ParseJsonObject and
 * EncodeJsonObject each spell out the same key table, so a renamed key must change in all three.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Json = MiniJSON.Json;
	
	public static class JsonDeserializer_Shared_CheatMonthlyReceive_Request
	{
		public static string GetServiceName()
		{
			return CheatMonthlyReceive.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new dictionary on every call, so callers may modify it freely. True maps full
		/// names to short keys (RequestTimeMs to "R"); false maps the other way. ProcessTimeMs and
		/// IsUserRegistered are absent because both modes keep their full names.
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

		/// <summary>
		/// Returns false when the parsed text is not a dictionary or has no entries. Even then the
		/// out value is a new default Request, never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out CheatMonthlyReceive.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
					deserializedObject = new CheatMonthlyReceive.Request();
					return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after assigning every field. isShorten picks which key spelling is
		/// looked up, so it must match the spelling the sender used.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out CheatMonthlyReceive.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new CheatMonthlyReceive.Request();

			if (isShorten)
			{
					deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
					// ProcessTimeMs and IsUserRegistered are read under their full names even in
					// this shortened branch.
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
					deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
					deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
					deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
					deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
					deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
					deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
					deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;

		}

		public static string EncodeJsonString(CheatMonthlyReceive.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request yields an empty dictionary, which serializes to "{}", rather than an
		/// exception.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(CheatMonthlyReceive.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string,object>();

			if (deserializedObject == null)
			{
				return jsonObject;
			}

			if (isShorten)
			{
					// Numbers go out as invariant-culture strings, so 1500 becomes "1500" with no
					// group separator under any thread culture.
					jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
					// Null strings are omitted instead of being written as JSON null, so the key
					// is simply absent for the reader.
					if (deserializedObject.LoginId != null)
					{
						jsonObject.Add("L", deserializedObject.LoginId);
					}
					if (deserializedObject.SessionId != null)
					{
						jsonObject.Add("S", deserializedObject.SessionId);
					}
					// The flag travels as the string "True" or "False".
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
					jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.LoginId != null)
					{
						jsonObject.Add("LoginId", deserializedObject.LoginId);
					}
					if (deserializedObject.SessionId != null)
					{
						jsonObject.Add("SessionId", deserializedObject.SessionId);
					}
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return jsonObject;
		}
	}
}
