/*
 * Converts a payment-published request between its object form and a MiniJSON dictionary or
 * string, with a flag choosing short one-letter keys or full property names for request time,
 * version time, login id and session id. PaymentId, ShopCashIndex, ProcessTimeMs and
 * IsUserRegistered are written under their full names in either layout. The dictionary overloads
 * do the field mapping, and the string overloads only add MiniJSON parsing or serialization around
 * them. Both sides of an exchange need the same flag.
 */
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	/// <summary>
	/// Converts TorvatraPaymentPublished.Request to and from a JSON object, using either short or full
	/// key names for the shared request fields.
	/// </summary>
	public static class JsonDeserializer_Shared_TorvatraPaymentPublished_Request
	{
		/// <summary>
		/// Reads the ServiceName member of the request type, so the converter holds no copy of the
		/// name.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.TorvatraPaymentPublished.Request.ServiceName;
		}

		/// <summary>
		/// Gives the same four-entry renaming that ParseJsonObject and EncodeJsonObject apply, in
		/// either direction: true maps "SessionId" to "S", and false maps "S" back to "SessionId".
		/// Each call builds a new dictionary, so a caller can change its copy without affecting
		/// others. ShopCashIndex has no short form and is not listed.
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
		/// Fails with a default request when the text is not a non-empty JSON object, so "{}"
		/// returns false. Text such as {"PaymentId":"x"} is passed on to the dictionary overload,
		/// which accepts it.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentPublished.Request deserializedObject, bool isShorten = true)
		{
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.TorvatraPaymentPublished.Request();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, even one holding none of the expected keys.
		/// ShopCashIndex is read as Int32 and the three times as Int64 through ParseValue, which
		/// decides how missing entries and the string forms written by EncodeJsonObject are
		/// handled.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TorvatraPaymentPublished.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.TorvatraPaymentPublished.Request();
			
			if (isShorten == true)
			{
				deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<string>(d, "PaymentId");
				deserializedObject.ShopCashIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ShopCashIndex");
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
				deserializedObject.ShopCashIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "ShopCashIndex");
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
		/// Produces JSON text by serializing the EncodeJsonObject result. Passing the same
		/// isShorten value to ParseJsonObject later is what makes the keys line up.
		/// </summary>
		public static string EncodeJsonString(Shared.TorvatraPaymentPublished.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
		}

		/// <summary>
		/// Writes ShopCashIndex and the other value-type fields as invariant-culture strings, so
		/// index 3 becomes "3" and IsUserRegistered false becomes "False", and the JSON holds
		/// quoted text for them. Null string fields are skipped, and a null request yields an empty
		/// dictionary rather than an exception. Each key appears once per branch, so Dictionary.Add
		/// never meets a duplicate.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.TorvatraPaymentPublished.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			
			if (isShorten)
			{
				if (deserializedObject.PaymentId != null) {dictionary.Add ("PaymentId", deserializedObject.PaymentId);}
				dictionary.Add ("ShopCashIndex", deserializedObject.ShopCashIndex.ToString(CultureInfo.InvariantCulture));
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
				dictionary.Add ("ShopCashIndex", deserializedObject.ShopCashIndex.ToString(CultureInfo.InvariantCulture));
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
