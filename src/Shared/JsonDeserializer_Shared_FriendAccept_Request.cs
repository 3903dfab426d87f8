/*
 * Converts a friend-accept request between JSON text, a parsed dictionary and the typed
 * Shared.FriendAccept.Request, in either a shortened or a full key form. Parsing sends the text
 * through MiniJSON.Json.Deserialize into the dictionary overload of ParseJsonObject, which reads
 * each field with BaseJsonDeserializer.ParseValue. Encoding builds a dictionary in
 * EncodeJsonObject, and EncodeJsonString hands that dictionary to MiniJSON.Json.Serialize. Both
 * sides must use the same isShorten value, because only RequestTimeMs, VersionTimeMs, LoginId and
 * SessionId change names (to R, V, L and S), the pairs GetConvertDictionary lists.
 */
namespace Shared
{
	/// <summary>
	/// Json Deserializer シリアライズされたデータを Object にパースする
	/// </summary>
	public static class JsonDeserializer_Shared_FriendAccept_Request
	{
		public static string GetServiceName()
		{
			return Shared.FriendAccept.Request.ServiceName;
		}
		
		/// <summary>
		/// Builds a new map on each call. With true it maps full names to letters (RequestTimeMs to
		/// R), and with false it maps the other way (R to RequestTimeMs). FriendId, ProcessTimeMs
		/// and IsUserRegistered are absent because they keep their full names in both modes.
		/// </summary>
		public static System.Collections.Generic.Dictionary<System.String, System.String> GetConvertDictionary(System.Boolean isPropertyToShorten = true)
		{
			 System.Collections.Generic.Dictionary<System.String, System.String> d = new System.Collections.Generic.Dictionary<System.String, System.String>();
			 if (isPropertyToShorten)
			 {
				 d.Add("RequestTimeMs", "R");
				 d.Add("VersionTimeMs", "V");
				 d.Add("LoginId", "L");
				 d.Add("SessionId", "S");
			 }
			 else
			 {
				 d.Add("R", "RequestTimeMs");
				 d.Add("V", "VersionTimeMs");
				 d.Add("L", "LoginId");
				 d.Add("S", "SessionId");
			 }
			 return d;
		}
		
		/// <summary>
		/// Returns false, with a new default request in the out parameter, when the text does not
		/// yield a non-empty JSON object. An array or a scalar fails the as-cast, and {} fails the
		/// Count check.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.String jsonString, out Shared.FriendAccept.Request deserializedObject, System.Boolean isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendAccept.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always sets a new request, so missing keys are not reported;
		/// each field gets whatever ParseValue returns for its key. With isShorten true, a full-key
		/// dictionary still supplies FriendId, ProcessTimeMs and IsUserRegistered but not R, V, L
		/// or S.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.Collections.IDictionary d, out Shared.FriendAccept.Request deserializedObject, System.Boolean isShorten = true)
		{
			deserializedObject = new Shared.FriendAccept.Request();
			if (isShorten)
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static System.String EncodeJsonString(Shared.FriendAccept.Request deserializedObject, System.Boolean isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Numbers are written as invariant-culture strings rather than JSON numbers. For example,
		/// RequestTimeMs 1500 becomes "R": "1500" under any thread culture, and the bool becomes
		/// "True" or "False". Null strings are left out, while the three numbers and the bool are
		/// always written.
		/// </summary>
		public static System.Collections.Generic.Dictionary<System.String, System.Object> EncodeJsonObject(Shared.FriendAccept.Request deserializedObject, System.Boolean isShorten = true)
		{
			System.Collections.Generic.Dictionary<System.String, System.Object> d = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			// A null request yields an empty dictionary, which EncodeJsonString serializes as {}.
			if (deserializedObject == null)
			{
				return d;
			}
			if (isShorten)
			{
				if (deserializedObject.FriendId != null) { d.Add("FriendId", deserializedObject.FriendId); }
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) { d.Add("L", deserializedObject.LoginId); }
				if (deserializedObject.SessionId != null) { d.Add("S", deserializedObject.SessionId); }
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				if (deserializedObject.FriendId != null) { d.Add("FriendId", deserializedObject.FriendId); }
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) { d.Add("LoginId", deserializedObject.LoginId); }
				if (deserializedObject.SessionId != null) { d.Add("SessionId", deserializedObject.SessionId); }
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
