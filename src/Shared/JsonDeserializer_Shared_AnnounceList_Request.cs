/*
 * Reads and writes an announce-list request, which carries a page number, as a MiniJSON dictionary
 * or JSON text. Decoding goes from text through MiniJSON into the dictionary overload, and
 * encoding builds a dictionary that EncodeJsonString then serializes. When isShorten is true, the
 * timing and identity fields use the keys R, V, L and S. Both sides must therefore agree on the
 * flag.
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
	public static class JsonDeserializer_Shared_AnnounceList_Request
	{
		public static string GetServiceName()
		{
			return Shared.AnnounceList.Request.ServiceName;
		}

		/// <summary>
		/// The lookup covers only the four shortened properties. PageIndex, ProcessTimeMs and
		/// IsUserRegistered are spelled the same in both modes and so have no entry.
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

		public static bool ParseJsonObject(string jsonString, out Shared.AnnounceList.Request deserializedObject, bool isShorten = true)
		{
			// Anything that is not a JSON object becomes null here, including text that fails to
			// parse.
			var decodedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object counts as failure, so the out value is a fresh default Request and
			// the result is false. This also happens when reading back "{}" from encoding a null
			// request.
			if(decodedDictionary == null || decodedDictionary.Count == 0)
			{
				deserializedObject = new Shared.AnnounceList.Request();
				return false;
			}
			return ParseJsonObject(decodedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Never reports failure. Every field is read unconditionally, and missing keys are handled
		/// inside BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AnnounceList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AnnounceList.Request();
			// The branches differ only in the key names for RequestTimeMs, VersionTimeMs, LoginId
			// and SessionId.
			if (isShorten)
			{
				deserializedObject.PageIndex = BJSD.ParseValue<int>(d, "PageIndex");
				deserializedObject.RequestTimeMs = BJSD.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BJSD.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BJSD.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BJSD.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.PageIndex = BJSD.ParseValue<int>(d, "PageIndex");
				deserializedObject.RequestTimeMs = BJSD.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BJSD.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BJSD.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BJSD.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BJSD.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BJSD.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.AnnounceList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Encoding a null request gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AnnounceList.Request deserializedObject, bool isShorten = true)
		{
			var parsedDictionary = new Dictionary<string, object>();
			if(deserializedObject == null)
			{
				return parsedDictionary;
			}

			if (isShorten)
			{
				// Values are formatted with the invariant culture and stored as strings. For
				// example, PageIndex 2 becomes "PageIndex": "2", not a JSON number.
				parsedDictionary.Add("PageIndex", deserializedObject.PageIndex.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				parsedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
 				// A null string field adds no key at all, so the output may lack L or S.
 				if(deserializedObject.LoginId != null)
				{
					parsedDictionary.Add("L", deserializedObject.LoginId);
				}
 				if(deserializedObject.SessionId != null)
				{
					parsedDictionary.Add("S", deserializedObject.SessionId);
				}
				// A boolean becomes the text "True" or "False".
				parsedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				parsedDictionary.Add("PageIndex", deserializedObject.PageIndex.ToString(CultureInfo.InvariantCulture));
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
