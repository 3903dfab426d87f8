/*
 * Converts Shared.MessageRemoveAll.Request to and from MiniJSON dictionaries and strings, in
 * either a short-key or a full-key form. The string ParseJsonObject deserializes JSON and hands
 * the resulting dictionary to the dictionary overload, while EncodeJsonString builds a dictionary
 * with EncodeJsonObject and serializes it. The isShorten flag must match on both ends: a payload
 * encoded with short keys such as "R" is only read back when parsed with isShorten true.
 * GetConvertDictionary lists only the renamed properties, and ProcessTimeMs and IsUserRegistered
 * keep their full names in both forms.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_MessageRemoveAll_Request
	{
		/// <summary>
		/// Returns the ServiceName constant declared on the request type itself, so it stays in
		/// step with that type.
		/// </summary>
		public static string GetServiceName ()
		{
			return Shared.MessageRemoveAll.Request.ServiceName;
		}

		/// <summary>
		/// Builds a fresh mapping on each call, so callers may change it freely; the false table is
		/// the exact inverse of the true one, e.g. "RequestTimeMs" maps to "R" and "R" maps back to
		/// "RequestTimeMs".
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
		public static bool ParseJsonObject (string jsonString, out Shared.MessageRemoveAll.Request deserializedObject, bool isShorten = true)
		{
			// The "as" cast gives null when the text is not a JSON object, for example a bare
			// array or number.
			System.Collections.IDictionary dicInfo = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			// Both a non-object and an empty object such as "{}" return false with a
			// default-constructed request rather than null, so the out value is always usable.
			if (dicInfo == null || dicInfo.Count == 0) {
				deserializedObject = new Shared.MessageRemoveAll.Request ();
				return false;
			}

			return ParseJsonObject (dicInfo, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Diccionary型のデータを指定の型にデシリアライズします。
        /// </summary>
		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.MessageRemoveAll.Request deserializedObject, bool isShorten = true)
		{
			// Once a dictionary is supplied this overload always returns true; each property is
			// filled from its key by BaseJsonDeserializer.ParseValue.
			deserializedObject = new Shared.MessageRemoveAll.Request();
			if (isShorten) {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
				// ProcessTimeMs has no short key in GetConvertDictionary, so it is read under its
				// full name even in short mode.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "V" );
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>( d, "L" );
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>( d, "S" );
				// IsUserRegistered is likewise read under its full name in both modes.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			} else {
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
		public static string EncodeJsonString (Shared.MessageRemoveAll.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

        /// <summary>
        /// 指定の型のデータをDiccionary型に変更して返します。
        /// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject (Shared.MessageRemoveAll.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> retObject = new System.Collections.Generic.Dictionary<string, object>();

			// A null request produces an empty dictionary, which EncodeJsonString then serializes
			// as an empty JSON object.
			if (deserializedObject == null) {
				return retObject;
			}

			if (isShorten) {
				// Numbers are stored as invariant-culture strings, so a RequestTimeMs of 1500 is
				// written as the string "1500" whatever the current culture's digit or group
				// settings.
				retObject.Add( "R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				// Null strings are left out entirely instead of being written as JSON null, so a
				// parser sees the key as absent.
				if(deserializedObject.LoginId != null) {
					retObject.Add( "L", deserializedObject.LoginId );
				}
				if(deserializedObject.SessionId != null) {
					retObject.Add( "S", deserializedObject.SessionId );
				}
				// Boolean.ToString writes "True" or "False" with a capital letter, as a string
				// rather than a JSON boolean.
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			} else {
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
