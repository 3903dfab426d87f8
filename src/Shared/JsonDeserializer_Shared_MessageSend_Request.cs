/*
 * Converts Shared.MessageSend.Request to and from MiniJSON dictionaries and strings, in a
 * short-key or full-key form chosen by isShorten. The string ParseJsonObject deserializes JSON and
 * passes the dictionary to the dictionary overload; EncodeJsonString serializes what
 * EncodeJsonObject builds. GetConvertDictionary covers only RequestTimeMs, VersionTimeMs, LoginId
 * and SessionId. TargetLoginId, Message, ProcessTimeMs and IsUserRegistered keep their full names
 * in both forms.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_MessageSend_Request
	{
		/// <summary>
		/// Returns the ServiceName constant declared on Shared.MessageSend.Request.
		/// </summary>
		public static string GetServiceName ()
		{
			return Shared.MessageSend.Request.ServiceName;
		}

		/// <summary>
		/// A fresh table on each call; the false table inverts the true one, so "SessionId" becomes
		/// "S" and "S" maps back to "SessionId".
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten) {
				dictionary.Add ("RequestTimeMs", "R");
				dictionary.Add ("VersionTimeMs", "V");
				dictionary.Add ("LoginId", "L");
				dictionary.Add ("SessionId", "S");
			} else {
				dictionary.Add ("R", "RequestTimeMs");
				dictionary.Add ("V", "VersionTimeMs");
				dictionary.Add ("L", "LoginId");
				dictionary.Add ("S", "SessionId");
			}

			return dictionary;
		}

		/// <summary>
		/// JSON文字列をパースしてデシリアライズします。
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.MessageSend.Request deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the JSON text is not an object.
			System.Collections.IDictionary dicInfo = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			// A non-object or empty object returns false with a default-constructed request, never
			// a null out value.
			if (dicInfo == null || dicInfo.Count == 0) {
				deserializedObject = new Shared.MessageSend.Request ();
				return false;
			}

			return ParseJsonObject (dicInfo, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Diccionary型のデータを指定の型にデシリアライズします。
        /// </summary>
		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.MessageSend.Request deserializedObject, bool isShorten = true)
		{
			// Returns true whenever a dictionary is supplied; each property is read independently
			// from its key.
			deserializedObject = new Shared.MessageSend.Request();
			if (isShorten) {
				// TargetLoginId and Message have no short keys, so they are read under their full
				// names in both branches.
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "TargetLoginId" );
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>( d, "Message" );
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
				// ProcessTimeMs and IsUserRegistered are also read under full names even in short
				// mode.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "S" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			} else {
				// Mirrors the short branch with full keys; a new property needs an entry in both
				// parse branches and both encode branches.
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "TargetLoginId" );
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>( d, "Message" );
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "RequestTimeMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "VersionTimeMs" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "LoginId" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "SessionId" );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			}
			return true;
		}

        /// <summary>
        /// 指定の型のデータをシリアライズしたJSON文字列を返します。
        /// </summary>
		public static string EncodeJsonString (Shared.MessageSend.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

        /// <summary>
        /// 指定の型のデータをDiccionary型に変更して返します。
        /// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject (Shared.MessageSend.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> retObject = new System.Collections.Generic.Dictionary<string, object>();

			// A null request yields an empty dictionary, which serializes to an empty JSON object.
			if (deserializedObject == null) {
				return retObject;
			}

			if (isShorten) {
				// Null strings are left out instead of being written as JSON null; the same
				// applies to Message, LoginId and SessionId.
				if(deserializedObject.TargetLoginId != null) {
					retObject.Add( "TargetLoginId", deserializedObject.TargetLoginId );
				}
				if(deserializedObject.Message != null) {
					retObject.Add( "Message", deserializedObject.Message );
				}
				// Longs are written as invariant-culture strings, e.g. a RequestTimeMs of 1700
				// becomes "1700".
				retObject.Add( "R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				if(deserializedObject.LoginId != null) {
					retObject.Add( "L", deserializedObject.LoginId );
				}
				if(deserializedObject.SessionId != null) {
					retObject.Add( "S", deserializedObject.SessionId );
				}
				// Boolean.ToString writes "True" or "False" as a string value.
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			} else {
				// Full-key mirror of the short branch, where only the four keys in
				// GetConvertDictionary differ from the short form.
				if(deserializedObject.TargetLoginId != null) {
					retObject.Add( "TargetLoginId", deserializedObject.TargetLoginId );
				}
				if(deserializedObject.Message != null) {
					retObject.Add( "Message", deserializedObject.Message );
				}
				retObject.Add( "RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				if(deserializedObject.LoginId != null) {
					retObject.Add( "LoginId", deserializedObject.LoginId );
				}
				if(deserializedObject.SessionId != null) {
					retObject.Add( "SessionId", deserializedObject.SessionId );
				}
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			}
			return retObject;
		}
	}
}
