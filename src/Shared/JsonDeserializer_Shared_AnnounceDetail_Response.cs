/*
 * Converts the announce-detail response between JSON text, a MiniJSON dictionary and its Response
 * object, in a compact form where the base reply fields use one-letter keys or a form with full
 * property names. The string parser decodes text into a dictionary, and the dictionary overload
 * then fills each field. Encoding builds a dictionary of strings, nested dictionaries and arrays,
 * which EncodeJsonString hands to MiniJSON. Nested Contents and UpdatedMissionInfos entries go to
 * their own converters with the same isShorten flag, so one message uses one key style throughout.
 * Decoding and encoding must use the same flag, or the short and long keys will not match.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.AnnounceDetail;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
	public static class JsonDeserializer_Shared_AnnounceDetail_Response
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
		/// Builds a new map between long and short key names. With true it maps property name to
		/// letter, for example ServicePath to P; with false it holds the same pairs inverted, so P
		/// maps to ServicePath. ErrorCode, AnnounceIndex, Contents and IsUserRegistered are absent
		/// because they keep their full names in both modes. The letters only hold for this type:
		/// the request converter uses L and R for other properties.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var result = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				result.Add("ServicePath", "P");
				result.Add("RequestLatency", "L");
				result.Add("ProcessDelayMs", "D");
				result.Add("ProcessTimeMs", "T");
				result.Add("ResponseTimeMs", "R");
				result.Add("NeedUpdateAsset", "U");
				result.Add("BaseErrorCode", "B");
				result.Add("MessageKey", "K");
				result.Add("MessageArg", "A");
				result.Add("UpdatedMissionInfos", "M");
			} else {
				result.Add("P", "ServicePath");
				result.Add("L", "RequestLatency");
				result.Add("D", "ProcessDelayMs");
				result.Add("T", "ProcessTimeMs");
				result.Add("R", "ResponseTimeMs");
				result.Add("U", "NeedUpdateAsset");
				result.Add("B", "BaseErrorCode");
				result.Add("K", "MessageKey");
				result.Add("A", "MessageArg");
				result.Add("M", "UpdatedMissionInfos");
			}
			return result;
		}

		/// <summary>
		/// Returns false with a new, empty Response when the text does not yield a dictionary with
		/// entries. Callers therefore always get a non-null object and must check the return value
		/// to tell a failed parse from a real reply.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.AnnounceDetail.Response deserializedObject, bool isShorten = true)
		{
			// The as cast gives null when the top-level JSON value is not an object, for example
			// an array or a number, which sends it to the failure branch below.
			var d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.AnnounceDetail.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Fills a new Response from an already decoded dictionary and returns true in every case,
		/// so false can only come from the string overload. isShorten picks which key set is read;
		/// how an absent key is treated is decided inside BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AnnounceDetail.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AnnounceDetail.Response();
			if (isShorten) {
				// ErrorCode, AnnounceIndex and Contents use their full names in both branches;
				// only the base reply fields from ServicePath onward are shortened.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AnnounceDetail.ErrorCode>(d, "ErrorCode");
				deserializedObject.AnnounceIndex = BaseJsonDeserializer.ParseValue<int>(d, "AnnounceIndex");
				// isShorten is passed on so each AnnounceContent entry is read with the same key
				// style as this object.
				deserializedObject.Contents = BaseJsonDeserializer.ParseArray<Shared.DataClass.AnnounceContent>(d, "Contents", isShorten, JsonDeserializer_Shared_DataClass_AnnounceContent.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no letter in GetConvertDictionary, so it is read by its
				// full name even in the short form.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				// Same fields in the same order as the short branch, read by the names that
				// GetConvertDictionary(false) maps the letters back to.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AnnounceDetail.ErrorCode>(d, "ErrorCode");
				deserializedObject.AnnounceIndex = BaseJsonDeserializer.ParseValue<int>(d, "AnnounceIndex");
				deserializedObject.Contents = BaseJsonDeserializer.ParseArray<Shared.DataClass.AnnounceContent>(d, "Contents", isShorten, JsonDeserializer_Shared_DataClass_AnnounceContent.ParseJsonObject);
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

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject with MiniJSON; a null Response therefore
		/// gives an empty JSON object.
		/// </summary>
		public static string EncodeJsonString(Shared.AnnounceDetail.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the dictionary form. Enums are written by name through ToString, and numbers and
		/// bools as invariant-culture strings, so 1500 becomes "1500" and true becomes "True"
		/// whatever the thread culture. A null Response returns an empty dictionary instead of
		/// throwing.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AnnounceDetail.Response deserializedObject, bool isShorten = true)
		{
			var result = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return result;
			}
			if (isShorten) {
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				result.Add("AnnounceIndex", deserializedObject.AnnounceIndex.ToString(CultureInfo.InvariantCulture));
				// Contents is added even when the array is null; what EncodeArray returns in that
				// case becomes the JSON value.
				result.Add("Contents", BaseJsonDeserializer.EncodeArray<Shared.DataClass.AnnounceContent>(deserializedObject.Contents, isShorten, JsonDeserializer_Shared_DataClass_AnnounceContent.EncodeJsonObject));
				// Strings are added only when non-null. A null ServicePath, MessageKey or
				// MessageArg leaves its key out, so the parser meets an absent key rather than a
				// JSON null.
				if (deserializedObject.ServicePath != null) {
					result.Add("P", deserializedObject.ServicePath);
				}
				result.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				result.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				result.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				result.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					result.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					result.Add("A", deserializedObject.MessageArg);
				}
				// UpdatedMissionInfos is always added, and each entry is encoded by the
				// UserMissionInfo converter with the same isShorten.
				result.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				// Mirror of the short branch with full property names; each key must stay unique,
				// because Dictionary.Add throws on a duplicate.
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				result.Add("AnnounceIndex", deserializedObject.AnnounceIndex.ToString(CultureInfo.InvariantCulture));
				result.Add("Contents", BaseJsonDeserializer.EncodeArray<Shared.DataClass.AnnounceContent>(deserializedObject.Contents, isShorten, JsonDeserializer_Shared_DataClass_AnnounceContent.EncodeJsonObject));
				if (deserializedObject.ServicePath != null) {
					result.Add("ServicePath", deserializedObject.ServicePath);
				}
				result.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				result.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					result.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					result.Add("MessageArg", deserializedObject.MessageArg);
				}
				result.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return result;
		}
	}
}
