/*
 * Converts a CraftBreak request to and from the dictionary form that MiniJSON reads and writes,
 * under one of two key schemes. With isShorten true, RequestTimeMs, VersionTimeMs, LoginId and
 * SessionId use the one-letter keys R, V, L and S that GetConvertDictionary lists. CardSlotIndice,
 * ProcessTimeMs and IsUserRegistered keep their full names in both schemes. When parsing, text
 * goes through MiniJSON into the dictionary overload of ParseJsonObject. When encoding,
 * EncodeJsonString serializes the dictionary that EncodeJsonObject builds. Encoder and decoder
 * must be given the same isShorten value; otherwise fields are looked up under keys that were
 * never written.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_CraftBreak_Request
	{
		public static string GetServiceName()
		{
			return Shared.CraftBreak.Request.ServiceName;
		}
	
		/// <summary>
		/// Builds a new map on each call. True maps full names to short keys and false maps them
		/// back, e.g. "R" → "RequestTimeMs". Only the four renamed fields appear, and every field
		/// missing from the map uses the same key in both schemes.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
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
	
		public static bool ParseJsonObject(string jsonString, out Shared.CraftBreak.Request deserializedObject, bool isShorten = true)
		{
			// Input that does not deserialize to a dictionary is rejected here, as is an empty
			// object "{}". This covers a JSON array or a bare number, which MiniJSON returns as a
			// list or a number.
			System.Collections.IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				// The out parameter still receives a new default request, so callers always get an
				// assigned value; the false return is the only sign of failure.
				deserializedObject = new Shared.CraftBreak.Request();
				return false;
			}
	
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
	
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CraftBreak.Request deserializedObject, bool isShorten = true)
		{
			// Created before the branch so the out value is set on every path. This overload
			// returns true after reading, even if none of the expected keys are present.
			deserializedObject = new Shared.CraftBreak.Request();
			if(isShorten)
			{
				deserializedObject.CardSlotIndice = BaseJsonDeserializer.ParseArray<int>(d, "CardSlotIndice");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.CardSlotIndice = BaseJsonDeserializer.ParseArray<int>(d, "CardSlotIndice");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
	
		public static string EncodeJsonString(Shared.CraftBreak.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
	
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CraftBreak.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null request becomes an empty dictionary, which EncodeJsonString turns into "{}".
			// Passing that text back to ParseJsonObject(string) returns false because the
			// dictionary has no entries.
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			if(isShorten)
			{
				jsonDictionary.Add("CardSlotIndice", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlotIndice));
				// Numbers are stored as invariant-culture strings rather than JSON numbers. For
				// example, RequestTimeMs 1500 is written as "1500" with no locale-dependent
				// separators.
				jsonDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// A null string is left out instead of being written as null, so the L and S keys
				// exist only when the request had a value.
				if(deserializedObject.LoginId != null)
				{
					jsonDictionary.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					jsonDictionary.Add("S", deserializedObject.SessionId);
				}
				// bool.ToString writes the string "True" or "False", not a JSON literal.
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				jsonDictionary.Add("CardSlotIndice", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlotIndice));
				jsonDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					jsonDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					jsonDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}
}
