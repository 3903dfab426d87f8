/*
 * Converts the mail-count request between its object form and JSON dictionaries or strings, using
 * one of two key styles chosen by a flag: one-letter keys or full property names. The string
 * parser deserializes with MiniJSON and passes the dictionary to the dictionary parser. The string
 * encoder builds a dictionary with EncodeJsonObject and serializes it. Within a mode, parse and
 * encode use the same key for each field, so both sides must agree on the flag.
 * GetConvertDictionary returns the rename table between the two styles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_MailCheckCount_Request
	{
		public static string GetServiceName()
		{
			return Shared.MailCheckCount.Request.ServiceName;
		}
		
		/// <summary>
		/// Builds a new table on each call, mapping long name to short key when the flag is true
		/// and short key to long name otherwise. ProcessTimeMs and IsUserRegistered are not in it,
		/// because the parser and encoder use their full names in both modes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			if (isPropertyToShorten == true)
			{
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}
			else
			{
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			
			return dic;
		}
		
		public static bool ParseJsonObject(
			string jsonString,
			out Shared.MailCheckCount.Request deserializedObject,
			bool isShorten = true)
		{
			// The as-cast gives null when the JSON root is not an object, for example an array,
			// and that case goes to the false branch below.
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			
			// An empty object also counts as failure. The out value is still a new default
			// Request, so callers never receive null.
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.MailCheckCount.Request();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(
			IDictionary d,
			out Shared.MailCheckCount.Request deserializedObject,
			bool isShorten = true)
		{
			// Always returns true. It fills each field from its key and does not report whether
			// the keys were present.
			deserializedObject = new Shared.MailCheckCount.Request();
			
			if (isShorten == true)
			{
				// In shortened mode only the four fields in the rename table use one-letter keys.
				// For example, RequestTimeMs is read from "R", while ProcessTimeMs keeps its full
				// name.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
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
		
		public static string EncodeJsonString(
			Shared.MailCheckCount.Request deserializedObject,
			bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.MailCheckCount.Request deserializedObject,
			bool isShorten = true)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			
			// A null request encodes as an empty dictionary rather than failing, and that
			// serializes to an empty JSON object.
			if (deserializedObject == null)
			{
				return data;
			}
			
			if (isShorten == true)
			{
				// Numbers and bools are written as strings formatted with the invariant culture,
				// so 1500 becomes "1500" whatever the machine's locale, and bools come out as
				// "True" or "False".
				data.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out entirely instead of being written as JSON null.
				if (deserializedObject.LoginId != null)
				{
					data.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					data.Add("S", deserializedObject.SessionId);
				}
				data.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				data.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					data.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					data.Add("SessionId", deserializedObject.SessionId);
				}
				data.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return data;
		}
	}
}
