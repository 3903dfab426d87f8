/*
 * Converts a gacha room host query request to and from MiniJSON dictionaries and JSON text, in a
 * short-key form or a full-name form. It has the same fields and keys as the join request
 * converter above, and its methods follow the same path. Text goes through MiniJSON into a
 * dictionary, and the dictionary parser fills a new request. On the way out, EncodeJsonObject
 * builds a dictionary that EncodeJsonString serializes. GetConvertDictionary and the two branches
 * of each method must agree on every key name.
 */
namespace Shared
{
	/// <summary>
	/// JsonDeserializer_Shared_GachaRoom_QueryHost_Request 용 static class
	/// </summary>
	public static class JsonDeserializer_Shared_GachaRoom_QueryHost_Request
	{
		public static string GetServiceName()
		{
			return Shared.GachaRoom.QueryHost.Request.ServiceName;
		}

		/// <summary>
		/// Only RequestTimeMs, VersionTimeMs, LoginId and SessionId have short keys. The other
		/// three fields use their full names in both forms, so they have no entry in the map.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten)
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

		/// <summary>
		/// An empty dictionary counts as failure: "{}" returns false, the same as text that does
		/// not deserialize to an object. In both cases the out value is a default-constructed
		/// request.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.QueryHost.Request deserializedObject, bool isShorten = true)
		{
			var objectDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (objectDictionary == null || objectDictionary.Count == 0)
			{
				deserializedObject = new Shared.GachaRoom.QueryHost.Request();
				return false;
			}
			return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// The result is true for any dictionary, including one with none of the expected keys.
		/// What each field then holds is whatever ParseValue returns for a key that is absent.
		/// isShorten must match the form the dictionary was written in.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.QueryHost.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GachaRoom.QueryHost.Request();
			if (isShorten)
			{
				deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>( d, "OwnerId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>( d, "OwnerId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>( d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>( d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// Serializes whatever EncodeJsonObject returns. A null request therefore becomes "{}".
		/// </summary>
		public static string EncodeJsonString(Shared.GachaRoom.QueryHost.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.QueryHost.Request deserializedObject, bool isShorten = true)
		{
			var jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			
			// Long and bool values are written as strings formatted with the invariant culture, so
			// the text does not depend on the machine's locale. For example, VersionTimeMs 42
			// becomes "V": "42" and IsUserRegistered false becomes "False". OwnerId, LoginId and
			// SessionId are written only when not null.
			if (isShorten)
			{
				if(deserializedObject.OwnerId != null)
				{
					jsonDictionary.Add("OwnerId", deserializedObject.OwnerId);
				}
				jsonDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					jsonDictionary.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					jsonDictionary.Add("S", deserializedObject.SessionId);
				}
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.OwnerId != null)
				{
					jsonDictionary.Add("OwnerId", deserializedObject.OwnerId);
				}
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
