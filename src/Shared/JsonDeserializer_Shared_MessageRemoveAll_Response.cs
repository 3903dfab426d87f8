/*
 * Converts Shared.MessageRemoveAll.Response to and from MiniJSON dictionaries and strings, with
 * short or full keys chosen by isShorten. The string ParseJsonObject deserializes the JSON and
 * passes the dictionary on to the dictionary overload; EncodeJsonString serializes whatever
 * EncodeJsonObject builds. The UpdatedMissionInfos list is handed to the
 * JsonDeserializer_Shared_DataClass_UserMissionInfo methods with the same isShorten flag, so
 * nested entries use the same key form as the outer object. ErrorCode and IsUserRegistered keep
 * their full key names in both forms.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_MessageRemoveAll_Response
	{
		/// <summary>
		/// Returns an empty string, unlike the request converters, which return the ServiceName
		/// declared on their request type.
		/// </summary>
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		/// <summary>
		/// The short letters overlap those of the request converters with other meanings: "L" is
		/// RequestLatency here but LoginId in a request, and "R" is ResponseTimeMs here but
		/// RequestTimeMs there, so the correct table must be picked for each message type.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten) {
				dictionary.Add ("ServicePath", "P");
				dictionary.Add ("RequestLatency", "L");
				dictionary.Add ("ProcessDelayMs", "D");
				dictionary.Add ("ProcessTimeMs", "T");
				dictionary.Add ("ResponseTimeMs", "R");
				dictionary.Add ("NeedUpdateAsset", "U");
				dictionary.Add ("BaseErrorCode", "B");
				dictionary.Add ("MessageKey", "K");
				dictionary.Add ("MessageArg", "A");
				dictionary.Add ("UpdatedMissionInfos", "M");
			} else {
				dictionary.Add ("P", "ServicePath");
				dictionary.Add ("L", "RequestLatency");
				dictionary.Add ("D", "ProcessDelayMs");
				dictionary.Add ("T", "ProcessTimeMs");
				dictionary.Add ("R", "ResponseTimeMs");
				dictionary.Add ("U", "NeedUpdateAsset");
				dictionary.Add ("B", "BaseErrorCode");
				dictionary.Add ("K", "MessageKey");
				dictionary.Add ("A", "MessageArg");
				dictionary.Add ("M", "UpdatedMissionInfos");
			}

			return dictionary;
		}

		/// <summary>
		/// JSON文字列をパースしてデシリアライズします。
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.MessageRemoveAll.Response deserializedObject, bool isShorten = true)
		{
			// The "as" cast yields null for JSON that is not an object.
			System.Collections.IDictionary dicInfo = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			// A non-object or empty object returns false along with a default-constructed
			// response, never a null out value.
			if (dicInfo == null || dicInfo.Count == 0) {
				deserializedObject = new Shared.MessageRemoveAll.Response ();
				return false;
			}

			return ParseJsonObject (dicInfo, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Diccionary型のデータを指定の型にデシリアライズします。
        /// </summary>
		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.MessageRemoveAll.Response deserializedObject, bool isShorten = true)
		{
			// Always returns true once given a dictionary; each field is read independently by its
			// key.
			deserializedObject = new Shared.MessageRemoveAll.Response();
			if (isShorten) {
				// ErrorCode is not in GetConvertDictionary, so it is parsed as an enum under the
				// same "ErrorCode" key in both modes.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MessageRemoveAll.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>( d, "A" );
				// The nested parser is passed isShorten, so each mission info inside "M" must use
				// the same key form as this response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(  d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				// IsUserRegistered has no short key and is read by its full name in both branches.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			} else {
				// Mirrors the short branch field by field with full names; a new property must be
				// added to both branches and to both encoder branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MessageRemoveAll.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>( d, "ServicePath" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>( d, "RequestLatency" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessDelayMs" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ProcessTimeMs" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "ResponseTimeMs" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "NeedUpdateAsset" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>( d, "MessageKey" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>( d, "MessageArg" );
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(  d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			}
			return true;
		}

        /// <summary>
        /// 指定の型のデータをシリアライズしたJSON文字列を返します。
        /// </summary>
		public static string EncodeJsonString (Shared.MessageRemoveAll.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

        /// <summary>
        /// 指定の型のデータをDiccionary型に変更して返します。
        /// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject (Shared.MessageRemoveAll.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> retObject = new System.Collections.Generic.Dictionary<string, object>();

			// A null response gives an empty dictionary rather than throwing.
			if (deserializedObject == null) {
				return retObject;
			}

			if (isShorten) {
				// Enums are written by name through ToString(), not as their numeric value.
				retObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString () );
				// A null ServicePath is left out rather than written as JSON null; MessageKey and
				// MessageArg follow the same rule below.
				if(deserializedObject.ServicePath != null) {
					retObject.Add( "P", deserializedObject.ServicePath );
				}
				// Numbers become invariant-culture strings, e.g. a RequestLatency of 42 is written
				// as "42".
				retObject.Add( "L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				// Boolean.ToString gives "True" or "False", stored as a string.
				retObject.Add( "U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "B", deserializedObject.BaseErrorCode.ToString () );
				if(deserializedObject.MessageKey != null) {
					retObject.Add( "K", deserializedObject.MessageKey );
				}
				if(deserializedObject.MessageArg != null) {
					retObject.Add( "A", deserializedObject.MessageArg );
				}
				// The mission list is encoded through EncodeArray with the nested EncodeJsonObject
				// and the same isShorten flag, and the "M" key is added whatever the list holds.
				retObject.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			} else {
				// Full-key mirror of the short branch; the key names here must match the ones the
				// full-key parse branch reads.
				retObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString () );
				if(deserializedObject.ServicePath != null) {
					retObject.Add( "ServicePath", deserializedObject.ServicePath );
				}
				retObject.Add( "RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "BaseErrorCode", deserializedObject.BaseErrorCode.ToString () );
				if(deserializedObject.MessageKey != null) {
					retObject.Add( "MessageKey", deserializedObject.MessageKey );
				}
				if(deserializedObject.MessageArg != null) {
					retObject.Add( "MessageArg", deserializedObject.MessageArg );
				}
				// The nested encoder gets isShorten as false here, so mission entries also use
				// full keys.
				retObject.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			}
			return retObject;
		}
	}
}
