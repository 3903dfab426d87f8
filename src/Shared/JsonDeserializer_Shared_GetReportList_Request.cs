/*
 * Converts a report-list request between its typed form, the dictionary MiniJSON works with, and
 * JSON text, using either one-letter or full keys. Only RequestTimeMs, VersionTimeMs, LoginId and
 * SessionId have short forms (R, V, L, S). Offset, Reward, ProcessTimeMs and IsUserRegistered keep
 * their full names in both styles. Parsing runs text to dictionary to object through the two
 * ParseJsonObject overloads, and encoding runs the other way through EncodeJsonObject and
 * EncodeJsonString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.GetReportList;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetReportList_Request
	{
		/// <summary>
		/// Returns the service name held by the Request class, unlike the battle-list response
		/// converter, which returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.GetReportList.Request.ServiceName;
		}
		
		/// <summary>
		/// Builds a new four-entry map, full-to-short when true and short-to-full when false.
		/// Fields outside it, such as Offset, are never shortened. ProcessTimeMs also stays full
		/// here, although the battle-list response shortens it to T.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			
			if (isPropertyToShorten)
			{
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
			}
			else
			{
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
			}
			
			return dictionary;
		}
		
		/// <summary>
		/// Returns false with a default Request when the text is not a JSON object or is the empty
		/// object {}. Otherwise the dictionary overload does the work.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetReportList.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.GetReportList.Request();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true with a newly built Request, reading each property through
		/// BaseJsonDeserializer by key.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.GetReportList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetReportList.Request();
			
			if (isShorten == true)
			{
				deserializedObject.Offset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Offset");
				deserializedObject.Reward = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Reward");
				// Only the four mapped properties use their letters in this branch; every other
				// property is read by its full name, exactly as in the other branch.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.Offset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Offset");
				deserializedObject.Reward = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Reward");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			
			return true;
		}

		
		public static string EncodeJsonString(Shared.GetReportList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for a null request. Numbers and booleans are written as
		/// invariant-culture strings, so Offset 20 becomes "20" and Reward false becomes "False".
		/// </summary>
		public static Dictionary<string, System.Object> EncodeJsonObject(Shared.GetReportList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, System.Object> dictionary = new Dictionary<string, System.Object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			
			if (isShorten == true)
			{
				dictionary.Add("Offset", deserializedObject.Offset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Reward", deserializedObject.Reward.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// LoginId and SessionId are skipped when null, so a request without them omits L
				// and S, while every other field is always present.
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					dictionary.Add("S", deserializedObject.SessionId);
				}
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Same fields in the same order as the shortened branch, differing only in the
				// keys of the four mapped fields, so a new property must be added to both
				// branches.
				dictionary.Add("Offset", deserializedObject.Offset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Reward", deserializedObject.Reward.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					dictionary.Add("SessionId", deserializedObject.SessionId);
				}
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
