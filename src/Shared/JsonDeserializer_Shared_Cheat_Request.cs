/*
 * Converts a cheat request between its object form and MiniJSON dictionaries or JSON text, using
 * one-letter keys or full property names depending on the flag. Parsing fills a new request field
 * by field from the decoded dictionary. Encoding builds a dictionary that Json.Serialize turns
 * into text.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_Cheat_Request
	{
		public static string GetServiceName()
		{
			// Unlike the response converters, which return an empty string, this returns the
			// request type's own ServiceName.
			return Shared.Cheat.Request.ServiceName;
		}
		
		/// <summary>
		/// Only the four request header fields have short forms; Code, Arguments, ProcessTimeMs and
		/// IsUserRegistered keep full names in both styles. The letters mean different things from
		/// the response tables. Here "R" is RequestTimeMs and "L" is LoginId, while a response uses
		/// them for ResponseTimeMs and RequestLatency. A dictionary must therefore be read with the
		/// converter for its own type.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string,string> cd = new Dictionary<string,string>();
			if(isPropertyToShorten)
			{
				cd.Add ("RequestTimeMs", "R");
				cd.Add ("VersionTimeMs", "V");
				cd.Add ("LoginId", "L");
				cd.Add ("SessionId", "S");
			}
			else
			{
				cd.Add ("R", "RequestTimeMs");
				cd.Add ("V", "VersionTimeMs");
				cd.Add ("L", "LoginId");
				cd.Add ("S", "SessionId");
			}
			return cd;
		}
		
		public static bool ParseJsonObject(string jsonString, out Shared.Cheat.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d;
			// A JSON array or an empty object fails the check below, which returns false with a
			// default request, never null.
			d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.Cheat.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(IDictionary d, out Shared.Cheat.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Cheat.Request();
			if(isShorten)
			{
				deserializedObject.Code = BaseJsonDeserializer.ParseValue<string>(d, "Code");
				// Arguments is read as a plain string array with no per-item converter, so the key
				// style does not touch its entries.
				deserializedObject.Arguments = BaseJsonDeserializer.ParseArray<string>(d, "Arguments");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.Code = BaseJsonDeserializer.ParseValue<string>(d, "Code");
				deserializedObject.Arguments = BaseJsonDeserializer.ParseArray<string>(d, "Arguments");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.Cheat.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize (EncodeJsonObject(deserializedObject, isShorten))	;
		}
		
		public static Dictionary<string,object> EncodeJsonObject(Shared.Cheat.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string,object> eo = new Dictionary<string,object>();
			
			if (deserializedObject == null) 
			{
				return eo;
			}
			if(isShorten)
			{
				// A null Code is left out. Arguments, the three times and IsUserRegistered are
				// always written, with the times as invariant-culture strings such as "1500".
				if(deserializedObject.Code != null)
					eo.Add ("Code", deserializedObject.Code);
				eo.Add ("Arguments", BaseJsonDeserializer.EncodeArray(deserializedObject.Arguments));
				eo.Add ("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
					eo.Add ("L", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					eo.Add ("S", deserializedObject.SessionId);
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.Code != null)
					eo.Add ("Code", deserializedObject.Code);
				eo.Add ("Arguments", BaseJsonDeserializer.EncodeArray(deserializedObject.Arguments));
				eo.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
					eo.Add ("LoginId", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					eo.Add ("SessionId", deserializedObject.SessionId);
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return eo;
		}
	}
}
