/*
 * Converts Shared.MessageRemove.Response to and from MiniJSON dictionaries and strings, using
 * short or full keys according to isShorten. The string ParseJsonObject deserializes the text and
 * defers to the dictionary overload, and EncodeJsonString serializes the result of
 * EncodeJsonObject. The nested UpdatedMissionInfos entries go through the
 * JsonDeserializer_Shared_DataClass_UserMissionInfo methods with the same flag. ErrorCode,
 * MessageIds and IsUserRegistered are not in GetConvertDictionary and keep their full names in
 * both forms.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_MessageRemove_Response
	{
		/// <summary>
		/// Returns an empty string, as the other response converter does, while request converters
		/// return their type's ServiceName.
		/// </summary>
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new table on each call; the false direction inverts the true one, so
		/// "ProcessTimeMs" becomes "T" and "T" maps back to "ProcessTimeMs".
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
		public static bool ParseJsonObject (string jsonString, out Shared.MessageRemove.Response deserializedObject, bool isShorten = true)
		{
			// The cast gives null when the JSON is not an object.
			System.Collections.IDictionary dicInfo = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			// On a non-object or "{}" the method returns false with a default-constructed
			// response, so callers must check the result instead of relying on null.
			if (dicInfo == null || dicInfo.Count == 0) {
				deserializedObject = new Shared.MessageRemove.Response ();
				return false;
			}

			return ParseJsonObject (dicInfo, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Diccionary型のデータを指定の型にデシリアライズします。
        /// </summary>
		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.MessageRemove.Response deserializedObject, bool isShorten = true)
		{
			// This overload always reports success; each property is read on its own from its key.
			deserializedObject = new Shared.MessageRemove.Response();
			if (isShorten) {
				// ErrorCode is read by its full key and parsed as the MessageRemove-specific enum
				// in both modes.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MessageRemove.ErrorCode>(d, "ErrorCode");
				// MessageIds is read as an Int32 array under its full name in both modes, with no
				// element parser passed, unlike the mission list.
				deserializedObject.MessageIds = BaseJsonDeserializer.ParseArray<System.Int32>( d, "MessageIds" );
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>( d, "P" );
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>( d, "L" );
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "D" );
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "T" );
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>( d, "R" );
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "U" );
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>( d, "K" );
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>( d, "A" );
				// isShorten is forwarded so nested mission entries are read with the same key form
				// as this response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(  d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject );
				// IsUserRegistered keeps its full name in both forms.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>( d, "IsUserRegistered" );
			} else {
				// Same fields as the short branch but with full keys; any new property must be
				// added to both parse branches and both encode branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MessageRemove.ErrorCode>(d, "ErrorCode");
				deserializedObject.MessageIds = BaseJsonDeserializer.ParseArray<System.Int32>( d, "MessageIds" );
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
		public static string EncodeJsonString (Shared.MessageRemove.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

        /// <summary>
        /// 指定の型のデータをDiccionary型に変更して返します。
        /// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject (Shared.MessageRemove.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> retObject = new System.Collections.Generic.Dictionary<string, object>();

			// A null response produces an empty dictionary.
			if (deserializedObject == null) {
				return retObject;
			}

			if (isShorten) {
				// The enum is written by its name, so the parse side has to accept enum names.
				retObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString () );
				// The ID array is encoded with no element encoder or isShorten, unlike the mission
				// list, since its elements are plain integers.
				retObject.Add( "MessageIds", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.MessageIds) );
				// A null ServicePath is left out instead of being written as null; MessageKey and
				// MessageArg below do the same.
				if(deserializedObject.ServicePath != null) {
					retObject.Add( "P", deserializedObject.ServicePath );
				}
				// Longs are written as invariant-culture strings, e.g. a RequestLatency of 250
				// becomes "250".
				retObject.Add( "L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				// Boolean.ToString writes "True" or "False" as a string value.
				retObject.Add( "U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture) );
				retObject.Add( "B", deserializedObject.BaseErrorCode.ToString () );
				if(deserializedObject.MessageKey != null) {
					retObject.Add( "K", deserializedObject.MessageKey );
				}
				if(deserializedObject.MessageArg != null) {
					retObject.Add( "A", deserializedObject.MessageArg );
				}
				// Nested missions are encoded with the same isShorten flag, so their keys match
				// the outer object's form.
				retObject.Add( "M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			} else {
				// Full-key mirror of the short branch; the names written here are the ones the
				// full-key parse branch reads.
				retObject.Add( "ErrorCode", deserializedObject.ErrorCode.ToString () );
				retObject.Add( "MessageIds", BaseJsonDeserializer.EncodeArray<System.Int32>(deserializedObject.MessageIds) );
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
				// With isShorten false the nested entries are also written with full keys.
				retObject.Add( "UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject) );
				retObject.Add( "IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			}
			return retObject;
		}
	}
}
