/*
 * Converts a CheatNewUser request between its object form and MiniJSON dictionaries or strings,
 * using either shortened or full key names. Text parsing runs through Json.Deserialize into the
 * IDictionary overload, which builds a new request from BaseJsonDeserializer reads. Encoding
 * builds a string-keyed dictionary that EncodeJsonString passes to Json.Serialize. Only
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId are shortened, to R, V, L and S; Type,
 * ProcessTimeMs and IsUserRegistered keep their full names in both modes. Both sides must agree on
 * isShorten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatNewUser_Request
	{
		public static string GetServiceName()
		{
			return Shared.CheatNewUser.Request.ServiceName;
		}

		//! Create Table - Convert Shorten Property Name to Normal <-> Normal To Shorten
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Returns a fresh dictionary on each call: full-to-short when isPropertyToShorten is
			// true (LoginId -> L) and short-to-full otherwise (L -> LoginId). Type and the other
			// unshortened fields have no entry.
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
		public static bool ParseJsonObject(string jsonString, out Shared.CheatNewUser.Request deserializedObject, bool isShorten = true)
		{
			IDictionary param = (Json.Deserialize(jsonString) as IDictionary);
			// Fails for text that does not deserialize to a dictionary, or that yields one with no
			// entries; the out value is still a new default request.
			if (param == null || param.Count == 0)
			{
				deserializedObject = new Shared.CheatNewUser.Request();
				return false;
			}

			return ParseJsonObject(param, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true in every case; this method does not check whether each key was present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatNewUser.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatNewUser.Request();

			if (isShorten)
			{
				
				// Type is read through ParseEnum rather than ParseValue, under the key Type in
				// both modes.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatNewUser.Type>(d, "Type");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");

            }
            else
            {
				
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.CheatNewUser.Type>(d, "Type");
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

		public static string EncodeJsonString(Shared.CheatNewUser.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> data = EncodeJsonObject(deserializedObject, isShorten);
			return Json.Serialize(data);
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatNewUser.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> relation = new Dictionary<string, object>();

			// Null input produces an empty dictionary, which serializes to an empty JSON object.
			if (deserializedObject == null)
				return relation;

			CultureInfo invariant = CultureInfo.InvariantCulture;

			if (isShorten)
			{
				// The enum is written by name through ToString() with no culture argument; a value
				// outside the defined members is written as its number.
				relation.Add("Type", deserializedObject.Type.ToString());
				// Numeric and boolean fields become invariant-culture strings; for example, a
				// RequestTimeMs of 1500 becomes "1500".
				relation.Add("R", deserializedObject.RequestTimeMs.ToString(invariant));
				relation.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(invariant));
				relation.Add("V", deserializedObject.VersionTimeMs.ToString(invariant));
				// A null LoginId or SessionId is omitted rather than written as null.
				if (deserializedObject.LoginId != null)
					relation.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					relation.Add("S", deserializedObject.SessionId);
				relation.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(invariant));
			}
			else
			{
				relation.Add("Type", deserializedObject.Type.ToString());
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
