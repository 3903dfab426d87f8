/*
 * Maps a DumpSeasonEventRank.Request between JSON and its fields under two key schemes. In the
 * shortened scheme RequestTimeMs, VersionTimeMs, LoginId and SessionId travel as R, V, L and S; in
 * the full scheme every field keeps its property name. GetConvertDictionary exposes the same
 * four-entry mapping, either long-to-short or short-to-long, and the parse and encode branches
 * have to stay in step with it. Parsing runs from string to IDictionary to object, and encoding
 * runs from object to Dictionary to string. Both directions take the same isShorten flag, so a
 * payload must be read in the mode it was written in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DumpSeasonEventRank_Request
	{
		public static string GetServiceName()
		{
			// The request reports the service it targets through the Request type's ServiceName,
			// where the data and response converters return an empty string.
			return DumpSeasonEventRank.Request.ServiceName;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if(isPropertyToShorten)
			{
				// Here the keys are property names and the values are wire keys. The else branch
				// swaps the pairs so that a short key can be looked up to recover its property
				// name.
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			}	// if
			else
			{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}	// if
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with an empty Request when the object has no keys or the payload is not
		/// an object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DumpSeasonEventRank.Request deserializedObject, bool isShorten = true)
		{
			IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// The as-cast gives null when the parsed value is not a JSON object. An empty object
			// is rejected as well, so "{}" returns false with a default Request.
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				deserializedObject = new DumpSeasonEventRank.Request();
				return false;
			}	// if
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out DumpSeasonEventRank.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DumpSeasonEventRank.Request();
			// Id, From, Count, ProcessTimeMs and IsUserRegistered have no short form and use the
			// same keys in both branches. Only the four base fields listed in GetConvertDictionary
			// change names.
			if(isShorten)
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<int>(d, "Id");	//A
				deserializedObject.From = BaseJsonDeserializer.ParseValue<int>(d, "From");	//A
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");	//A
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");	// BaseRequest
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");	// BaseRequest
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");	// BaseRequest
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");	// BaseRequest
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");	// BaseRequest
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");	// BaseRequest
			}	// if
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<int>(d, "Id");	//A
				deserializedObject.From = BaseJsonDeserializer.ParseValue<int>(d, "From");	//A
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");	//A
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");	// BaseRequest
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");	// BaseRequest
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");	// BaseRequest
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");	// BaseRequest
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");	// BaseRequest
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");	// BaseRequest
			}	// if else
			return true;
		}

		public static string EncodeJsonString(DumpSeasonEventRank.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(DumpSeasonEventRank.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null request encodes to an empty dictionary, which EncodeJsonString serializes as
			// "{}".
			if(deserializedObject == null)	return dictionary;
			if(isShorten)
			{
				// Numeric and boolean values are written as invariant-culture strings. For
				// example, Id 3, From 0 and Count 50 become "3", "0" and "50", and
				// IsUserRegistered false becomes "False".
				dictionary.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("From", deserializedObject.From.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				// A null LoginId or SessionId is omitted. A shortened request with neither value
				// therefore carries no L or S key at all.
				if(deserializedObject.LoginId != null)	dictionary.Add("L", deserializedObject.LoginId);	// BaseRequest
				if(deserializedObject.SessionId != null)	dictionary.Add("S", deserializedObject.SessionId);	// BaseRequest
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));	// BaseRequest
			}	// if
			else
			{
				dictionary.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("From", deserializedObject.From.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));	//A
				// The full-name branch writes the same values in the same order, with each key
				// equal to its property name as in the reverse half of GetConvertDictionary.
				dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));	// BaseRequest
				if(deserializedObject.LoginId != null)	dictionary.Add("LoginId", deserializedObject.LoginId);	// BaseRequest
				if(deserializedObject.SessionId != null)	dictionary.Add("SessionId", deserializedObject.SessionId);	// BaseRequest
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));	// BaseRequest
			}	// if else
			return dictionary;
		}
	}
}
