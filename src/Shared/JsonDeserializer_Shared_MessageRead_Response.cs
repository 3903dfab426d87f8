/*
 * Converts a MessageRead response between MiniJSON's parsed dictionary form and the response
 * object, using either a short key scheme or full property names. The string methods wrap the
 * dictionary methods. Parsing goes from string to MiniJSON dictionary, then reads each field
 * through BaseJsonDeserializer. Encoding builds a dictionary, then serializes it with MiniJSON.
 * Mission entries are handed to the UserMissionInfo converter with the same isShorten flag, so
 * nested objects use the same key scheme. GetConvertDictionary holds the renamings between the two
 * schemes.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_MessageRead_Response
	{
		/// <summary>
		/// Returns an empty string, unlike the request converter, which returns its type's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// With true, maps each full property name to its one-letter key; with false, maps the
		/// other way. ErrorCode and IsUserRegistered are not listed, because the parse and encode
		/// methods below keep those two names unchanged in both schemes. The letters are unique
		/// only within this message: "L" here is RequestLatency, but LoginId in the
		/// ReceiveMissionReward request.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				// Dictionary.Add throws on a repeated key, so each name and each letter may appear
				// only once per branch.
				convertDictionary.Add("ServicePath", "P");
				convertDictionary.Add("RequestLatency", "L");
				convertDictionary.Add("ProcessDelayMs", "D");
				convertDictionary.Add("ProcessTimeMs", "T");
				convertDictionary.Add("ResponseTimeMs", "R");
				convertDictionary.Add("NeedUpdateAsset", "U");
				convertDictionary.Add("BaseErrorCode", "B");
				convertDictionary.Add("MessageKey", "K");
				convertDictionary.Add("MessageArg", "A");
				convertDictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				convertDictionary.Add("P", "ServicePath");
				convertDictionary.Add("L", "RequestLatency");
				convertDictionary.Add("D", "ProcessDelayMs");
				convertDictionary.Add("T", "ProcessTimeMs");
				convertDictionary.Add("R", "ResponseTimeMs");
				convertDictionary.Add("U", "NeedUpdateAsset");
				convertDictionary.Add("B", "BaseErrorCode");
				convertDictionary.Add("K", "MessageKey");
				convertDictionary.Add("A", "MessageArg");
				convertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}
		
		/// <summary>
		/// Returns false only when the text does not parse to a JSON object or parses to one with
		/// no members. For example, "{}" and "[1]" both give false. In that case deserializedObject
		/// is still set to a new default Response, so callers never receive null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.MessageRead.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.MessageRead.Response();
				return false;
			}
			return ParseJsonObject (d as System.Collections.IDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. The string overload's false result is the only failure signal, and
		/// a dictionary with none of the expected keys still produces a Response. The isShorten
		/// flag must match the scheme the sender used, or every renamed field is looked up under
		/// the wrong key.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.MessageRead.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.MessageRead.Response ();
			if (isShorten == true)
			{
            // ErrorCode is read under its full name in both branches. It is not part of the
            // short-key scheme.
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <Shared.MessageRead.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = (string)BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = (long)BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = (string)BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = (string)BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The flag is passed to the element parser, so each mission entry is read with the
				// same key scheme as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered also keeps its full name when shortened.
				deserializedObject.IsUserRegistered = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <Shared.MessageRead.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = (string)BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = (long)BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = (long)BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = (string)BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = (string)BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = (bool)BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject. A null response becomes an empty JSON
		/// object rather than a null string.
		/// </summary>
		public static string EncodeJsonString(Shared.MessageRead.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Produces the dictionary shape that the dictionary ParseJsonObject reads. Numbers and
		/// booleans are stored as invariant-culture strings instead of JSON numbers or booleans. A
		/// RequestLatency of 1234 becomes "1234", never "1,234", and true becomes "True". Any code
		/// that reads this output must accept those string forms.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.MessageRead.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			// Null input returns an empty dictionary, which parses back with the string overload
			// as a failure (false).
			if (deserializedObject == null)
			{
				return d;
			}
			if (isShorten == true)
			{
				// Enum values are written by name through ToString, so renaming an enum member
				// changes the wire text.
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				// Null strings are left out instead of being written as null, so the key is simply
				// absent on the other side.
				if (deserializedObject.ServicePath != null)
				{
					d.Add ("P", deserializedObject.ServicePath);
				}
				d.Add ("L", deserializedObject.RequestLatency.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("D", deserializedObject.ProcessDelayMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("T", deserializedObject.ProcessTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("R", deserializedObject.ResponseTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("U", deserializedObject.NeedUpdateAsset.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("B", deserializedObject.BaseErrorCode.ToString ());
				if (deserializedObject.MessageKey != null)
				{
					d.Add ("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add ("A", deserializedObject.MessageArg);
				}
				// Mission entries are always added, even when the list is null. What that produces
				// depends on EncodeArray.
				d.Add ("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch writes the same fields in the same order; only the keys
				// differ.
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				if (deserializedObject.ServicePath != null)
				{
					d.Add ("ServicePath", deserializedObject.ServicePath);
				}
				d.Add ("RequestLatency", deserializedObject.RequestLatency.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString (System.Globalization.CultureInfo.InvariantCulture));
				d.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
				if (deserializedObject.MessageKey != null)
				{
					d.Add ("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add ("MessageArg", deserializedObject.MessageArg);
				}
				d.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
