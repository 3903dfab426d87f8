/*
 * Converts storage-add request objects to and from MiniJSON dictionaries and strings, with a flag
 * that picks either one-letter keys or full property names for the login and timing fields.
 * Decoding goes from string through MiniJSON.Json.Deserialize into the IDictionary overload, which
 * fills a new Request field by field through BaseJsonDeserializer. Encoding runs the other way,
 * from EncodeJsonObject into MiniJSON.Json.Serialize. Both directions must use the same isShorten
 * value, because a key written in one mode is not read in the other.
 */
using System.Collections.Generic;
using System.Collections;


namespace Shared
{
	// logic 名前空間に逆参照があってはならない
	public static class JsonDeserializer_Shared_StorageAdd_Request
	{
		/// <summary>
		/// Hands back the ServiceName constant declared on the request type, so callers can find
		/// the service without creating a request.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.StorageAdd.Request.ServiceName;
		}


		/// <summary>
		/// Builds a fresh name map on each call: true maps full names to letters ("LoginId" to
		/// "L"), false maps letters back to full names. Only four fields are listed;
		/// CardSlotIndexList, ProcessTimeMs and IsUserRegistered keep their full names in both
		/// modes.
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
		/// The out parameter is never left null: when parsing fails, the caller still gets a
		/// default Request.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.StorageAdd.Request deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// The cast gives null for text that is not a JSON object, such as an array. An object
			// with no keys, for example the "{}" that EncodeJsonString produces for a null
			// request, also counts as a failure.
			if(d == null || d.Count == 0)
			{ 
				deserializedObject = new Shared.StorageAdd.Request();
				return false;
			}
			var result = ParseJsonObject(d, out deserializedObject, isShorten);
			return result;
		}


		/// <summary>
		/// Returns true on every path that completes, so this overload cannot report missing keys.
		/// Only the key names differ between the two branches; the fields and their order are the
		/// same.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.StorageAdd.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.StorageAdd.Request();
			if (isShorten)
			{
				// These lookups use the same key in both branches, which matches their absence
				// from GetConvertDictionary.
				deserializedObject.CardSlotIndexList = BaseJsonDeserializer.ParseArray<int>(d, "CardSlotIndexList");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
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
		/// Output from this method reads back through ParseJsonObject(string) with the same
		/// isShorten value.
		/// </summary>
		public static string EncodeJsonString(Shared.StorageAdd.Request deserializedObject, bool isShorten = true)
		{
			var encodedJsonObject = EncodeJsonObject(deserializedObject, isShorten);
			var encodedJsonString = MiniJSON.Json.Serialize(encodedJsonObject);
			return encodedJsonString;
		}


		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.StorageAdd.Request deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			// A null request gives an empty dictionary instead of an exception.
			if(deserializedObject == null)
			{
				return d;
			}
			if (isShorten)
			{
				d.Add("CardSlotIndexList", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlotIndexList));
				// Numbers are stored as invariant-culture strings, so RequestTimeMs 1500 becomes
				// "1500" whatever the thread culture is.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// A null LoginId or SessionId leaves out its key entirely instead of writing a
				// JSON null.
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// bool.ToString gives "True" or "False" as a string, not a JSON boolean.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Same fields and order as the shortened branch, but every key is the full
				// property name.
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
