/*
 * Converts a gacha room join request to and from MiniJSON dictionaries and JSON text, using either
 * one-letter keys for some fields or full property names. The string parser deserializes with
 * MiniJSON and passes a non-empty dictionary to the dictionary parser, which fills a new request
 * one field at a time. Encoding runs the other way: EncodeJsonObject builds the dictionary and
 * EncodeJsonString serializes it. GetConvertDictionary holds the same short/long key pairs that
 * both branches hard-code, so a key renamed in one place must be renamed in all three.
 */
namespace Shared
{
	/// <summary>
	/// JsonDeserializer_Shared_GachaRoom_Join_Request 용 static class
	/// </summary>
	public static class JsonDeserializer_Shared_GachaRoom_Join_Request
	{
		public static string GetServiceName()
		{
			return Shared.GachaRoom.Join.Request.ServiceName;
		}

		/// <summary>
		/// Maps four property names to their one-letter keys, or one-letter keys back to names when
		/// the flag is false. OwnerId, ProcessTimeMs and IsUserRegistered keep their full names in
		/// both forms, so they are not in the map.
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
		/// Returns false with a default request when the text does not deserialize to a dictionary
		/// or gives an empty one such as "{}". Otherwise the result and the out value come from the
		/// dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.Join.Request deserializedObject, bool isShorten = true)
		{
			var objectDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (objectDictionary == null || objectDictionary.Count == 0)
			{
				deserializedObject = new Shared.GachaRoom.Join.Request();
				return false;
			}
			return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true and always replaces the out value with a new request. Each field is
		/// read through BaseJsonDeserializer.ParseValue under the key that isShorten selects. A
		/// dictionary written in the other key form is therefore looked up under keys it does not
		/// contain.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.Join.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GachaRoom.Join.Request();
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
		/// A null request encodes to an empty dictionary, which serializes to "{}".
		/// ParseJsonObject(string) reports false for that text.
		/// </summary>
		public static string EncodeJsonString(Shared.GachaRoom.Join.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.Join.Request deserializedObject, bool isShorten = true)
		{
			var jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			
			// Numbers and the bool are stored as invariant-culture strings, not as JSON numbers or
			// booleans. For example, RequestTimeMs 1500 becomes "R": "1500" here and
			// "RequestTimeMs": "1500" in the else branch, and IsUserRegistered true becomes
			// "True". Null strings are left out rather than written as null.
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
