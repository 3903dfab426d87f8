/*
 * Converts a CheatEndlessArea request between its object form and MiniJSON dictionaries or
 * strings, using either shortened or full key names. Parsing text goes through Json.Deserialize
 * into the IDictionary overload, which fills a fresh request field by field through
 * BaseJsonDeserializer. Encoding builds a string-keyed dictionary that EncodeJsonString hands to
 * Json.Serialize. In shortened mode only RequestTimeMs, VersionTimeMs, LoginId and SessionId use
 * one-letter keys, matching GetConvertDictionary; EndlessAreaLevel, ProcessTimeMs and
 * IsUserRegistered keep their full names in both modes. Both sides must use the same isShorten
 * value, or the keys will not match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatEndlessArea_Request
	{
		public static string GetServiceName()
		{
			return Shared.CheatEndlessArea.Request.ServiceName;
		}

		//! Create Table - Convert Shorten Property Name to Normal <-> Normal To Shorten
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Builds a new table on each call. With isPropertyToShorten true it maps full name to
			// short key (RequestTimeMs -> R); otherwise it maps short key to full name (R ->
			// RequestTimeMs). Only the four renamed fields appear, so a lookup of EndlessAreaLevel
			// or ProcessTimeMs finds no entry.
			Dictionary<string, string> relation = new Dictionary<string, string>();

			if (isPropertyToShorten)
			{
				relation.Add("RequestTimeMs", "R");
				relation.Add("VersionTimeMs", "V");
				relation.Add("LoginId", "L");
				relation.Add("SessionId", "S");

			}
			else
			{
				relation.Add("R", "RequestTimeMs");
				relation.Add("V", "VersionTimeMs");
				relation.Add("L", "LoginId");
				relation.Add("S", "SessionId");

			}

			return relation;
		}

		// Parse Or Outout Deserialized Object / Full Function / Top Function
		public static bool ParseJsonObject(string jsonString, out Shared.CheatEndlessArea.Request deserializedObject, bool isShorten = true)
		{
			IDictionary param = (Json.Deserialize(jsonString) as IDictionary);
			// A null result covers text that is not a JSON object, for example an array, since the
			// as cast then yields null. An empty object {} is rejected too. In both cases the
			// caller still gets a default request alongside false.
			if (param == null || param.Count == 0)
			{
				deserializedObject = new Shared.CheatEndlessArea.Request();
				return false;
			}

			return ParseJsonObject(param, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true in every case; this method does not check whether each key was present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatEndlessArea.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatEndlessArea.Request();

			if (isShorten)
			{
				
				deserializedObject.EndlessAreaLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EndlessAreaLevel");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");

            }
            else
            {
				
				deserializedObject.EndlessAreaLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EndlessAreaLevel");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");

			}

			return true;
		}

		// Encode Or Outpus String or Object / Full Function / Top Function

		public static string EncodeJsonString(Shared.CheatEndlessArea.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> data = EncodeJsonObject(deserializedObject, isShorten);
			return Json.Serialize(data);
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatEndlessArea.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> relation = new Dictionary<string, object>();

			// A null request encodes as an empty dictionary, so EncodeJsonString returns an empty
			// JSON object rather than failing.
			if (deserializedObject == null)
				return relation;

			// Numbers and booleans are written as strings formatted with the invariant culture, so
			// 1500 becomes "1500" and true becomes "True" whatever the device locale.
			CultureInfo invariant = CultureInfo.InvariantCulture;

			if (isShorten)
			{
				relation.Add("EndlessAreaLevel", deserializedObject.EndlessAreaLevel.ToString(invariant));
				relation.Add("R", deserializedObject.RequestTimeMs.ToString(invariant));
				relation.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(invariant));
				relation.Add("V", deserializedObject.VersionTimeMs.ToString(invariant));
				// Null strings are left out entirely rather than written as JSON null, so an
				// encoded dictionary may lack L or S.
				if (deserializedObject.LoginId != null)
					relation.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					relation.Add("S", deserializedObject.SessionId);
				relation.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(invariant));
			}
			else
			{
				relation.Add("EndlessAreaLevel", deserializedObject.EndlessAreaLevel.ToString(invariant));
				relation.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(invariant));
				relation.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(invariant));
				relation.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(invariant));
				if (deserializedObject.LoginId != null)
					relation.Add("LoginId", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					relation.Add("SessionId", deserializedObject.SessionId);
				relation.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(invariant));
			}

			return relation;
		}


	}
}
