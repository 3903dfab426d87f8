/*
 * Converts storage-remove request objects to and from MiniJSON dictionaries and strings. It has
 * the same fields, key choices and flow as the storage-add request converter, but works on
 * Shared.StorageRemove types. The string parser rejects any text that is not a non-empty JSON
 * object, then fills a new Request from the dictionary. The encoder writes numbers and bools as
 * invariant-culture strings and leaves out null strings. Both sides need the same isShorten value.
 */
using System.Collections.Generic;
using System.Collections;


namespace Shared
{
	// logic 名前空間に逆参照があってはならない
	public static class JsonDeserializer_Shared_StorageRemove_Request
	{
		/// <summary>
		/// Reads the ServiceName constant from the storage-remove request type.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.StorageRemove.Request.ServiceName;
		}


		/// <summary>
		/// Each call builds a new map. true gives full name to letter ("SessionId" to "S"), false
		/// gives the reverse. Fields not listed, such as CardSlotIndexList, use their full names in
		/// both modes.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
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
		/// On failure the out value is a default Request, never null, so callers that ignore the
		/// false result still get an object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.StorageRemove.Request deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Covers text that MiniJSON does not turn into an object, and an object with zero keys
			// such as "{}".
			if(d == null || d.Count == 0)
			{ 
				deserializedObject = new Shared.StorageRemove.Request();
				return false;
			}
			var result = ParseJsonObject(d, out deserializedObject, isShorten);
			return result;
		}


		/// <summary>
		/// There is no failing return path here; a Request is always created and filled, and true
		/// is returned once it finishes.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.StorageRemove.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.StorageRemove.Request();
			if (isShorten)
			{
				// CardSlotIndexList, ProcessTimeMs and IsUserRegistered are looked up under the
				// same keys whatever isShorten is.
				deserializedObject.CardSlotIndexList = BaseJsonDeserializer.ParseArray<int>(d, "CardSlotIndexList");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				// Short keys: "R" is RequestTimeMs, "V" is VersionTimeMs, "L" is LoginId and "S"
				// is SessionId, matching GetConvertDictionary for this type.
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.CardSlotIndexList = BaseJsonDeserializer.ParseArray<int>(d, "CardSlotIndexList");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}


		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject, so a null request produces an empty
		/// JSON object.
		/// </summary>
		public static string EncodeJsonString(Shared.StorageRemove.Request deserializedObject, bool isShorten = true)
		{
			var encodedJsonObject = EncodeJsonObject(deserializedObject, isShorten);
			var encodedJsonString = MiniJSON.Json.Serialize(encodedJsonObject);
			return encodedJsonString;
		}


		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.StorageRemove.Request deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			// Guards against a null request by giving back an empty dictionary instead of reading
			// its fields.
			if(deserializedObject == null)
			{
				return d;
			}
			if (isShorten)
			{
				d.Add("CardSlotIndexList", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlotIndexList));
				// For example, RequestTimeMs 42 is stored as the string "42", not as a JSON
				// number.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// A null LoginId or SessionId leaves its key out, so a reader will not find "L" or
				// "S" at all.
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// A bool is written as the text "True" or "False".
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch keeps the same order and the same null checks as the
				// shortened branch.
				d.Add("CardSlotIndexList", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlotIndexList));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
