/*
 * Converts a friend-reject request between JSON text, a parsed dictionary and the typed
 * Shared.FriendReject.Request, using the same key layout as the friend-accept request.
 * MiniJSON.Json.Deserialize turns text into a dictionary, and the dictionary overload of
 * ParseJsonObject reads each field from it with BaseJsonDeserializer.ParseValue. EncodeJsonObject
 * builds the reverse dictionary, and EncodeJsonString serializes it with MiniJSON.Json.Serialize.
 * Both directions must agree on isShorten, since in shortened form only RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId are renamed, to R, V, L and S.
 */
namespace Shared
{
	/// <summary>
	/// Json Deserializer シリアライズされたデータを Object にパースする
	/// </summary>
	public static class JsonDeserializer_Shared_FriendReject_Request
	{
		public static string GetServiceName()
		{
			return Shared.FriendReject.Request.ServiceName;
		}
		
		/// <summary>
		/// Returns a freshly built rename map on each call. True maps full names to letters
		/// (VersionTimeMs to V), and false maps letters back (V to VersionTimeMs). FriendId,
		/// ProcessTimeMs and IsUserRegistered are not listed because no mode renames them.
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
		/// Gives false, and a new default request, when the text does not produce a non-empty JSON
		/// object. A JSON array or scalar is rejected by the as-cast, and {} is rejected by the
		/// Count check.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.String jsonString, out Shared.FriendReject.Request deserializedObject, System.Boolean isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendReject.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true for any dictionary and always assigns a new request, so the result never
		/// signals a missing key; each field holds whatever ParseValue returns for its key. A
		/// full-key dictionary read with isShorten true fills FriendId, ProcessTimeMs and
		/// IsUserRegistered but leaves R, V, L and S unmatched.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.Collections.IDictionary d, out Shared.FriendReject.Request deserializedObject, System.Boolean isShorten = true)
		{
			deserializedObject = new Shared.FriendReject.Request();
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
		
		public static System.String EncodeJsonString(Shared.FriendReject.Request deserializedObject, System.Boolean isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Numbers go out as invariant-culture strings rather than JSON numbers. For example,
		/// VersionTimeMs 42 becomes "V": "42" regardless of the thread culture, and
		/// IsUserRegistered becomes "True" or "False". Null FriendId, LoginId and SessionId are
		/// skipped, while the numbers and the bool are always written.
		/// </summary>
		public static System.Collections.Generic.Dictionary<System.String, System.Object> EncodeJsonObject(Shared.FriendReject.Request deserializedObject, System.Boolean isShorten = true)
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
