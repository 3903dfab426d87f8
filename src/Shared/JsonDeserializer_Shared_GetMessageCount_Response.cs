/*
 * Turns a GetMessageCount response into a string-keyed dictionary for MiniJSON and back, using one
 * of two key styles chosen by the isShorten flag. Text input is deserialized by MiniJSON and
 * checked for a non-empty dictionary. It is then handed to the dictionary overload, which fills a
 * fresh response field by field through BaseJsonDeserializer; encoding builds the dictionary the
 * same way and can serialize it. In the short style the ten common response fields use the
 * one-letter keys listed by GetConvertDictionary, while MessageCount and IsUserRegistered keep
 * their full names in both styles. Each field is read from exactly one key, so reader and writer
 * must use the same flag value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.GetMessageCount.Response to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_GetMessageCount_Response
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new map on each call, so a caller may change it without affecting later calls.
		/// With true it maps each full property name to its one-letter wire key, and with false it
		/// maps the letter back: GetConvertDictionary(true)["ProcessTimeMs"] is "T", and
		/// GetConvertDictionary(false)["T"] is "ProcessTimeMs". MessageCount and IsUserRegistered
		/// have no entry because neither is ever shortened.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			// The two branches must stay exact inverses of each other and of the keys used in
			// ParseJsonObject and EncodeJsonObject. Dictionary.Add throws ArgumentException if a
			// new line reuses a key already added in the same branch, such as a second field
			// mapped to "M".
			if (isPropertyToShorten == true) {
				returnDictionary.Add("ServicePath", "P");
				returnDictionary.Add("RequestLatency", "L");
				returnDictionary.Add("ProcessDelayMs", "D");
				returnDictionary.Add("ProcessTimeMs", "T");
				returnDictionary.Add("ResponseTimeMs", "R");
				returnDictionary.Add("NeedUpdateAsset", "U");
				returnDictionary.Add("BaseErrorCode", "B");
				returnDictionary.Add("MessageKey", "K");
				returnDictionary.Add("MessageArg", "A");
				returnDictionary.Add("UpdatedMissionInfos", "M");
			} else {
				returnDictionary.Add("P", "ServicePath");
				returnDictionary.Add("L", "RequestLatency");
				returnDictionary.Add("D", "ProcessDelayMs");
				returnDictionary.Add("T", "ProcessTimeMs");
				returnDictionary.Add("R", "ResponseTimeMs");
				returnDictionary.Add("U", "NeedUpdateAsset");
				returnDictionary.Add("B", "BaseErrorCode");
				returnDictionary.Add("K", "MessageKey");
				returnDictionary.Add("A", "MessageArg");
				returnDictionary.Add("M", "UpdatedMissionInfos");
			}
			return returnDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.GetMessageCount.Response deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Answers false with an empty response instead of throwing. Any deserialized result
			// that is not an IDictionary, including null, fails the as-cast. An empty object such
			// as "{}" is refused here too, even though it is valid JSON.
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.GetMessageCount.Response();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Never returns false: once called it assigns the out value first, so it is set on every
		/// exit path, then stores whatever BaseJsonDeserializer yields for each key. A missing key
		/// therefore does not make this method report failure.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.GetMessageCount.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetMessageCount.Response();
			if (isShorten == true) {
				// MessageCount is read under its full name in both branches because it has no
				// short alias. Changing this key without the matching EncodeJsonObject line breaks
				// round trips.
				deserializedObject.MessageCount = BaseJsonDeserializer.ParseValue<int>(d, "MessageCount");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// isShorten is passed down so each nested mission entry is read with the same key
				// style as this response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.MessageCount = BaseJsonDeserializer.ParseValue<int>(d, "MessageCount");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.GetMessageCount.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Writes numeric and boolean fields as invariant-culture strings, not JSON numbers or
		/// booleans, so the text is the same under any thread culture. String fields are added only
		/// when non-null, while the mission array key is added unconditionally. A null response
		/// returns an empty dictionary instead of throwing.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.GetMessageCount.Response deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				// For MessageCount = 5 this stores the string "5". NeedUpdateAsset = true later
				// becomes "True", the capitalized form Boolean.ToString produces, and a
				// RequestLatency of -12 becomes "-12" with the invariant minus sign.
				deserializedDictionary.Add("MessageCount", deserializedObject.MessageCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("P", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// Enum.ToString stores the member name, or the underlying number when the value
				// matches no named member.
				deserializedDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The "M" key is added whatever EncodeArray returns for the list, so it is present
				// even when UpdatedMissionInfos was never set.
				deserializedDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				deserializedDictionary.Add("MessageCount", deserializedObject.MessageCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null) {
					deserializedDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				deserializedDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					deserializedDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					deserializedDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				deserializedDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				deserializedDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return deserializedDictionary;
		}
	}
}
