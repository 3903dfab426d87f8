/*
 * Converts the payment-published response between its object form and a MiniJSON dictionary or
 * string, including a nested list of user mission records. With the short flag, ten base response
 * fields move to one-letter keys, while ErrorCode, PaymentId and IsUserRegistered keep their full
 * names. The same flag is handed to the UserMissionInfo converter for each list element, so nested
 * records follow the outer key layout. The letters are specific to this response: "L" and "R" name
 * different fields here than in the request converters, so one class's table cannot be applied to
 * another.
 */
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	/// <summary>
	/// Converts TorvatraPaymentPublished.Response to and from a JSON object, including the updated
	/// mission list.
	/// </summary>
	public static class JsonDeserializer_Shared_TorvatraPaymentPublished_Response
	{
		/// <summary>
		/// Returns an empty string, unlike the request converters, which return the ServiceName of
		/// their type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Holds ten pairs, one per renamed field. True gives full → short, such as
		/// "UpdatedMissionInfos" → "M"; false gives the reverse, such as "B" → "BaseErrorCode".
		/// Each letter is used once, so the reversed table has no duplicate keys and Dictionary.Add
		/// does not throw.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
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
			}
			else
			{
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
		/// Returns false with a new response when MiniJSON does not produce a dictionary from the
		/// text, or produces an empty one. Otherwise the result comes from the dictionary overload,
		/// which always returns true.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TorvatraPaymentPublished.Response deserializedObject, bool isShorten = true)
		{
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.TorvatraPaymentPublished.Response();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Fills a new response from the dictionary and always reports success. The two error codes
		/// are read with ParseEnum and the other fields with ParseValue, so how an unknown enum
		/// name or a missing key is handled is decided there.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TorvatraPaymentPublished.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.TorvatraPaymentPublished.Response();
			
			if (isShorten == true)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentPublished.ErrorCode>(d, "ErrorCode");
				deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<string>(d, "PaymentId");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each element of the list under "M" becomes a UserMissionInfo through that type's
				// ParseJsonObject. isShorten is passed on, so nested keys are read in the same
				// layout as the outer ones.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, 
				                                                                                                                                JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TorvatraPaymentPublished.ErrorCode>(d, "ErrorCode");
				deserializedObject.PaymentId = BaseJsonDeserializer.ParseValue<string>(d, "PaymentId");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				// Uses the same element parser as the short branch, here reading the list under
				// its full name; because isShorten is false, the nested keys are read by their
				// full names too.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, 
				                                                                                                                                      JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject, so the nested mission list comes out as
		/// whatever JSON the element encoder's dictionaries serialize to inside the array.
		/// </summary>
		public static string EncodeJsonString(Shared.TorvatraPaymentPublished.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize( EncodeJsonObject(deserializedObject, isShorten) );
		}

		/// <summary>
		/// A null response gives an empty dictionary. Otherwise both enums are written with
		/// ToString(), so a defined member is stored by its name rather than its number. Numbers
		/// and booleans become invariant-culture strings such as "250" or "True". Null strings are
		/// omitted, but the mission list entry is added in every case, whatever EncodeArray returns
		/// for a null or empty list.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.TorvatraPaymentPublished.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			
			if (isShorten)
			{
				// ErrorCode keeps its full name even in short mode, matching the parser, which
				// reads "ErrorCode" in both branches.
				dictionary.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.PaymentId != null) {dictionary.Add ("PaymentId", deserializedObject.PaymentId);}
				if (deserializedObject.ServicePath != null) {dictionary.Add ("P", deserializedObject.ServicePath);}
				dictionary.Add ("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {dictionary.Add ("K", deserializedObject.MessageKey);}
				if (deserializedObject.MessageArg != null) {dictionary.Add ("A", deserializedObject.MessageArg);}
				// EncodeArray gets the element encoder and the same isShorten value, mirroring
				// ParseArray on the read side, so an encoded response parses back with matching
				// nested keys.
				dictionary.Add ("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, 
				                                                      isShorten, 
				                                                      JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dictionary.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.PaymentId != null) {dictionary.Add ("PaymentId", deserializedObject.PaymentId);}
				if (deserializedObject.ServicePath != null) {dictionary.Add ("ServicePath", deserializedObject.ServicePath);}
				dictionary.Add ("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {dictionary.Add ("MessageKey", deserializedObject.MessageKey);}
				if (deserializedObject.MessageArg != null) {dictionary.Add ("MessageArg", deserializedObject.MessageArg);}
				// This is the full-name form of the list entry. The key must stay
				// "UpdatedMissionInfos" to match the full-name ParseArray call.
				dictionary.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, 
				                                                                        isShorten, 
				                                                                        JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
