/*
 * Converts an announce-detail request between its object form and a MiniJSON dictionary or string.
 * Parsing runs from the string overload through MiniJSON.Json.Deserialize into the dictionary
 * overload, and encoding runs from EncodeJsonObject into EncodeJsonString. The isShorten flag
 * switches four properties to one-letter keys, so both ends must use the same setting: a value
 * written under R is not read back under RequestTimeMs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using BJSD = Shared.BaseJsonDeserializer;

namespace Shared
{
	// ----------------------------------------------------------
	// Request
	// ----------------------------------------------------------
	public static class JsonDeserializer_Shared_AnnounceDetail_Request
	{
		public static string GetServiceName()
		{
			return Shared.AnnounceDetail.Request.ServiceName;
		}

		/// <summary>
		/// True maps full names to short keys (RequestTimeMs → R), and false maps them back (R →
		/// RequestTimeMs). AnnounceIndex, ProcessTimeMs and IsUserRegistered have no entry because
		/// they keep their full names in both modes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var convertDictionary = new Dictionary<string, string>();	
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

		public static bool ParseJsonObject(string jsonString, out Shared.AnnounceDetail.Request deserializedObject, bool isShorten = true)
		{
			// A top-level JSON array or scalar fails the as-cast and yields null, just like
			// unparseable text.
			var decodedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object also fails. So "{}", which EncodeJsonString produces for a null
			// request, comes back as a default Request with false returned.
			if(decodedDictionary == null || decodedDictionary.Count == 0)
			{
				deserializedObject = new Shared.AnnounceDetail.Request();
				return false;
			}
			return ParseJsonObject(decodedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true whatever the dictionary holds, because no key is checked here. What an
		/// absent or mistyped key produces is left to BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AnnounceDetail.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AnnounceDetail.Request();
			// Only the R, V, L and S keys differ between the two branches.
			if (isShorten)
			{
				deserializedObject.AnnounceIndex = BJSD.ParseValue<int>(d, "AnnounceIndex");
				deserializedObject.RequestTimeMs = BJSD.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BJSD.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BJSD.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BJSD.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.AnnounceIndex = BJSD.ParseValue<int>(d, "AnnounceIndex");
				deserializedObject.RequestTimeMs = BJSD.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BJSD.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BJSD.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BJSD.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// The string inherits EncodeJsonObject's key choice and its string-valued numbers.
		/// </summary>
		public static string EncodeJsonString(Shared.AnnounceDetail.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.AnnounceDetail.Request deserializedObject, bool isShorten = true)
		{
			var parsedDictionary = new Dictionary<string, object>();
			// A null request gives an empty dictionary instead of an exception.
			if(deserializedObject == null)
			{
				return parsedDictionary;
			}

			if (isShorten)
			{
				// Numbers are stored as invariant-culture strings, not JSON numbers. For example,
				// a RequestTimeMs of 1500 is written as "R": "1500" on any locale.
				parsedDictionary.Add("AnnounceIndex", deserializedObject.AnnounceIndex.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
 				// A null LoginId or SessionId is omitted rather than written as JSON null.
 				if(deserializedObject.LoginId != null)
				{
					parsedDictionary.Add("L", deserializedObject.LoginId);
				}
 				if(deserializedObject.SessionId != null)
				{
					parsedDictionary.Add("S", deserializedObject.SessionId);
				}
				// bool.ToString produces "True" or "False", a capitalised string rather than a
				// JSON boolean.
				parsedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				parsedDictionary.Add("AnnounceIndex", deserializedObject.AnnounceIndex.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
 				if(deserializedObject.LoginId != null)
				{
					parsedDictionary.Add("LoginId", deserializedObject.LoginId);
				}
 				if(deserializedObject.SessionId != null)
				{
					parsedDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				parsedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return parsedDictionary;
		}
	}
}
