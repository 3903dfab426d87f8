/*
 * Converts a season-event request between its object form and MiniJSON dictionaries or strings,
 * using either shortened or full-name keys. The string parser rejects input that is not a
 * non-empty JSON object; the dictionary parser then fills a new Request from BaseJsonDeserializer
 * lookups. EncodeJsonObject reverses the mapping, and EncodeJsonString serializes its result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_SeasonEventInfo_Request
	{
		/// <summary>
		/// The name comes from the Request type's own ServiceName member.
		/// </summary>
		public static string GetServiceName()
		{
			return SeasonEventInfo.Request.ServiceName;
		}

		/// <summary>
		/// Covers only four fields, forward when the flag is true and inverted when false.
		/// ProcessTimeMs and IsUserRegistered have no short key.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string,string> d = new Dictionary<string,string>();
			if(isPropertyToShorten)
			{
				d.Add("RequestTimeMs","R");
				d.Add("VersionTimeMs","V");
				d.Add("LoginId","L");
				d.Add("SessionId","S");
			}
			else
			{
				d.Add("R","RequestTimeMs");
				d.Add("V","VersionTimeMs");
				d.Add("L","LoginId");
				d.Add("S","SessionId");
			}
			return d;
		}

		/// <summary>
		/// Yields false and an unfilled Request for input that is not a JSON object or is an empty
		/// object such as "{}".
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out SeasonEventInfo.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new SeasonEventInfo.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out SeasonEventInfo.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new SeasonEventInfo.Request();
			if(isShorten)
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs keeps its full name even in the shortened form, because it has no
				// short key.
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
			// Returns true whenever this point is reached; missing keys are not detected here.
			return true;
		}

		public static string EncodeJsonString(SeasonEventInfo.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request yields an empty dictionary, which serializes to "{}".
		/// </summary>
		public static Dictionary<string,object> EncodeJsonObject(SeasonEventInfo.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string,object> d = new Dictionary<string,object>();
			if(deserializedObject == null)
			{
				return d;
			}
			if(isShorten)
			{
				// Longs and the bool are stored as invariant-culture strings. For example,
				// VersionTimeMs 42 becomes "42" and IsUserRegistered false becomes "False".
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is omitted instead of being written as null.
				if(deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch, mirroring the shortened one key for key.
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}

	}
}
