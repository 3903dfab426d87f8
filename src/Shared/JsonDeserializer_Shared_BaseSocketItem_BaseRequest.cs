/*
 * Converts the base socket request between its object form and MiniJSON text, using one-letter
 * keys or full property names depending on isShorten. Parsing goes from string to a MiniJSON
 * dictionary, then BaseJsonDeserializer reads each field. Encoding goes the other way, through
 * EncodeJsonObject and then Json.Serialize. The short names in GetConvertDictionary must match the
 * keys hard-coded in both ParseJsonObject and EncodeJsonObject, or a shortened payload will not
 * read back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_BaseSocketItem_BaseRequest
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		//! dictionary(key:原名 , value:短縮名)
		//! isPropertyToShorten: プロパティ圧縮ならtrue, 非圧縮ならfalseを指定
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
		/// Returns false when the text does not deserialize to a dictionary (the as-cast gives
		/// null) or gives an empty object such as {}. Even then the out value is a default
		/// BaseRequest, never null, so callers must check the return value.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BaseSocketItem.BaseRequest deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new BaseSocketItem.BaseRequest();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, whatever keys d holds. isShorten must match the mode the payload
		/// was encoded with, because 'R' and 'RequestTimeMs' are different keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BaseSocketItem.BaseRequest deserializedObject, bool isShorten = true)
		{
			deserializedObject = new BaseSocketItem.BaseRequest();
			if (isShorten == true) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(BaseSocketItem.BaseRequest deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// A null request yields an empty dictionary. Numbers and the bool are written as
		/// invariant-culture strings rather than JSON numbers: RequestTimeMs 1500 becomes
		/// "R":"1500" and IsUserRegistered true becomes "True".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(BaseSocketItem.BaseRequest deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				deserializedDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as null, so L and S may be missing
				// from the output.
				if (deserializedObject.LoginId != null) {
					deserializedDictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					deserializedDictionary.Add("S", deserializedObject.SessionId);
				}
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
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
