/*
 * Converts a card enhance request between its object form and a MiniJSON dictionary or JSON
 * string, in either of two key styles. Decoding runs MiniJSON.Json.Deserialize and then the
 * dictionary overload, which reads each field through BaseJsonDeserializer. Encoding builds a
 * Dictionary<string, object> and hands it to MiniJSON.Json.Serialize. The isShorten flag picks the
 * key style and must be the same on both sides. In the short style only four keys change (R, V, L
 * and S), and every other field keeps its full name, as GetConvertDictionary lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.CardEnhance.Request to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_CardEnhance_Request
	{
		/// <summary>
		/// Reads the ServiceName constant from the request type itself rather than holding a copy
		/// of its own.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.CardEnhance.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on each call. True maps full names to short keys and false gives the
		/// exact inverse, so each pair appears once in each direction. Only the four renamed fields
		/// are listed; BaseCardSlot, ProcessTimeMs and the rest are absent because their key is the
		/// same in both styles.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
				returnDictionary.Add("RequestTimeMs", "R");
				returnDictionary.Add("VersionTimeMs", "V");
				returnDictionary.Add("LoginId", "L");
				returnDictionary.Add("SessionId", "S");
			} else {
				returnDictionary.Add("R", "RequestTimeMs");
				returnDictionary.Add("V", "VersionTimeMs");
				returnDictionary.Add("L", "LoginId");
				returnDictionary.Add("S", "SessionId");
			}
			return returnDictionary;
		}

		/// <summary>
		/// Returns false, with a new default request in the out parameter, when the text is not a
		/// JSON object or is the empty object {}. A JSON array or scalar also ends up here, because
		/// the as IDictionary cast yields null. Any other input is passed to the dictionary
		/// overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.CardEnhance.Request deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.CardEnhance.Request();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true and always yields a new request. The two branches differ only in the
		/// keys used for RequestTimeMs, VersionTimeMs, LoginId and SessionId.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CardEnhance.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CardEnhance.Request();
			if (isShorten == true) {
				deserializedObject.BaseCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardSlot");
				deserializedObject.BaseCardKey = BaseJsonDeserializer.ParseValue<string>(d, "BaseCardKey");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				deserializedObject.BurnCardKey = BaseJsonDeserializer.ParseArray<string>(d, "BurnCardKey");
				// In the short style the four renamed fields use R, V, L and S, matching
				// GetConvertDictionary(true). ProcessTimeMs and IsUserRegistered keep their full
				// names.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.BaseCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardSlot");
				deserializedObject.BaseCardKey = BaseJsonDeserializer.ParseValue<string>(d, "BaseCardKey");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				deserializedObject.BurnCardKey = BaseJsonDeserializer.ParseArray<string>(d, "BurnCardKey");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.CardEnhance.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Returns an empty dictionary for a null request; it serializes to {}, which the string
		/// parser rejects. Numbers and the bool are written as invariant-culture strings. For
		/// example, BaseCardSlot 3 becomes "3", RequestTimeMs 1500 becomes "R": "1500" in the short
		/// style, and IsUserRegistered becomes "True" or "False".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CardEnhance.Request deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				deserializedDictionary.Add("BaseCardSlot", deserializedObject.BaseCardSlot.ToString(CultureInfo.InvariantCulture));
				// A null string is left out of the dictionary rather than written as null, so the
				// key is simply absent. BurnCardSlot and BurnCardKey are added through EncodeArray
				// whatever their value.
				if (deserializedObject.BaseCardKey != null) {
					deserializedDictionary.Add("BaseCardKey", deserializedObject.BaseCardKey);
				}
				deserializedDictionary.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BurnCardSlot));
				deserializedDictionary.Add("BurnCardKey", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.BurnCardKey));
				deserializedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					deserializedDictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("S", deserializedObject.SessionId);
				}
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				deserializedDictionary.Add("BaseCardSlot", deserializedObject.BaseCardSlot.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.BaseCardKey != null) {
					deserializedDictionary.Add("BaseCardKey", deserializedObject.BaseCardKey);
				}
				deserializedDictionary.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.BurnCardSlot));
				deserializedDictionary.Add("BurnCardKey", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.BurnCardKey));
				deserializedDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					deserializedDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return deserializedDictionary;
		}
	}
}
