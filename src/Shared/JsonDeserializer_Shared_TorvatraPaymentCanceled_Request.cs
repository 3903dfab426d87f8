/*
 * Converts a payment-cancellation request between its object form and a MiniJSON dictionary or
 * string, with a flag choosing one of two key layouts. In the short layout, request time, version
 * time, login id and session id use one-letter keys, while PaymentId, ProcessTimeMs and
 * IsUserRegistered keep their full names. Parsing and encoding must use the same flag value,
 * because a short-key document read in full-key mode finds none of the four renamed keys. The
 * string overloads wrap the dictionary overloads, and GetConvertDictionary exposes the same
 * renaming as a lookup table.
 */
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	/// <summary>
	/// Converts TorvatraPaymentCanceled.Request to and from a JSON object. It matches the published
	/// request, minus ShopCashIndex.
	/// </summary>
	public static class JsonDeserializer_Shared_TorvatraPaymentCanceled_Request
	{
		/// <summary>
		/// Reads the ServiceName member declared on the request type, so the name is defined only
		/// on that type.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.TorvatraPaymentCanceled.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new table on each call. When the flag is true it maps full names to short keys,
		/// for example "LoginId" → "L"; when false it maps short keys back, for example "L" →
		/// "LoginId". Fields that have no short form appear in neither direction, so a lookup for
		/// PaymentId finds no entry.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				dictionary.Add ("RequestTimeMs", "R");
				dictionary.Add ("VersionTimeMs", "V");
				dictionary.Add ("LoginId", "L");
				dictionary.Add ("SessionId", "S");
			}
			else
			{
				dictionary.Add ("R", "RequestTimeMs");
				dictionary.Add ("V", "VersionTimeMs");
				dictionary.Add ("L", "LoginId");
				dictionary.Add ("S", "SessionId");
			}
			return dictionary;
		}

		/// <summary>
		/// Returns false, with a new empty request, when the text does not deserialize to a JSON
		/// object or the object has no keys. An array or scalar at the top level fails the "as
		/// IDictionary" cast, so "{}" and "[1]" both return false.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentCanceled.Request deserializedObject, bool isShorten = true)
		{
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.TorvatraPaymentCanceled.Request();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true: this method checks for no key itself, and what a missing or
		/// mistyped entry becomes is left to BaseJsonDeserializer.ParseValue. The two branches
		/// differ only in the lookup key for the four renamed fields.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TorvatraPaymentCanceled.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.TorvatraPaymentCanceled.Request();
			
			if (isShorten == true)
			{
				deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<string>(d, "PaymentId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<string>(d, "PaymentId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// Serializes the dictionary built by EncodeJsonObject. A null request therefore becomes
		/// "{}", which the string ParseJsonObject then rejects as empty.
		/// </summary>
		public static string EncodeJsonString(Shared.TorvatraPaymentCanceled.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
		}

		/// <summary>
		/// Numbers and the boolean are stored as invariant-culture strings rather than JSON numbers
		/// or booleans, so 1500 becomes "1500" and true becomes "True" whatever the thread culture.
		/// Null strings are left out rather than written as null. Value-type fields are always
		/// written, even when they are zero.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.TorvatraPaymentCanceled.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			
			if (isShorten)
			{
				if (deserializedObject.PaymentId != null) {dictionary.Add ("PaymentId", deserializedObject.PaymentId);}
				dictionary.Add ("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {dictionary.Add ("L", deserializedObject.LoginId);}
				if (deserializedObject.SessionId != null) {dictionary.Add ("S", deserializedObject.SessionId);}
				dictionary.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if (deserializedObject.PaymentId != null) {dictionary.Add ("PaymentId", deserializedObject.PaymentId);}
				dictionary.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {dictionary.Add ("LoginId", deserializedObject.LoginId);}
				if (deserializedObject.SessionId != null) {dictionary.Add ("SessionId", deserializedObject.SessionId);}
				dictionary.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
