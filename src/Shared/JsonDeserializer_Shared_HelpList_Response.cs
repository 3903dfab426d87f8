/*
 * Converts a help-list response, including nested arrays of help titles and mission infos, to and
 * from JSON through MiniJSON. The dictionary-level methods map every field and hand each array
 * element to the element type's own converter. The same isShorten flag is passed down to those
 * converters, so nested objects use the same key mode as the outer one. In shortened mode the ten
 * common response fields get one-letter keys. ErrorCode, Title and IsUserRegistered keep their
 * full names in both modes. Some letters mean different fields here than in the request
 * converters: "L" is RequestLatency rather than LoginId, and "R" is ResponseTimeMs rather than
 * RequestTimeMs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_HelpList_Response
	{
		/// <summary>
		/// Unlike the request converters, which return their class's ServiceName, this returns an
		/// empty string.
		/// </summary>
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		/// <summary>
		/// A new table per call. True maps the ten renamed full names to one-letter keys, and false
		/// reverses it. ErrorCode, Title and IsUserRegistered are absent because their keys never
		/// change.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string> ();
			if (isPropertyToShorten) {
				convertDictionary.Add ("ServicePath", "P");
				convertDictionary.Add ("RequestLatency", "L");
				convertDictionary.Add ("ProcessDelayMs", "D");
				convertDictionary.Add ("ProcessTimeMs", "T");
				convertDictionary.Add ("ResponseTimeMs", "R");
				convertDictionary.Add ("NeedUpdateAsset", "U");
				convertDictionary.Add ("BaseErrorCode", "B");
				convertDictionary.Add ("MessageKey", "K");
				convertDictionary.Add ("MessageArg", "A");
				convertDictionary.Add ("UpdatedMissionInfos", "M");
			} else {
				convertDictionary.Add ("P", "ServicePath");
				convertDictionary.Add ("L", "RequestLatency");
				convertDictionary.Add ("D", "ProcessDelayMs");
				convertDictionary.Add ("T", "ProcessTimeMs");
				convertDictionary.Add ("R", "ResponseTimeMs");
				convertDictionary.Add ("U", "NeedUpdateAsset");
				convertDictionary.Add ("B", "BaseErrorCode");
				convertDictionary.Add ("K", "MessageKey");
				convertDictionary.Add ("A", "MessageArg");
				convertDictionary.Add ("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}

		/// <summary>
		/// Top-level JSON that is not an object becomes null through the cast. Null or an empty
		/// object yields false and a default response, so callers always get an instance.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.HelpList.Response deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0) {
				deserializedObject = new Shared.HelpList.Response ();
				return false;
			}

			return ParseJsonObject (dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true with a new response. Enums go through ParseEnum, and the two arrays
		/// go through ParseArray with the element converter's ParseJsonObject. The outer flag is
		/// passed to the element converter, so shortened outer JSON is expected to contain
		/// shortened elements.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.HelpList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.HelpList.Response ();

			if (isShorten) {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.HelpList.ErrorCode> (d, "ErrorCode");
				// Title is read under "Title" in both branches, but its elements are parsed with
				// the same isShorten value.
				deserializedObject.Title = BaseJsonDeserializer.ParseArray<Shared.DataClass.HelpTitle> (d, "Title", isShorten, JsonDeserializer_Shared_DataClass_HelpTitle.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string> (d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long> (d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long> (d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool> (d, "U");
				// BaseErrorCode is read under "B" and parsed as the BaseSocketItem enum, separate
				// from this response's own ErrorCode enum.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode> (d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string> (d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string> (d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo> (d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.HelpList.ErrorCode> (d, "ErrorCode");
				deserializedObject.Title = BaseJsonDeserializer.ParseArray<Shared.DataClass.HelpTitle> (d, "Title", isShorten, JsonDeserializer_Shared_DataClass_HelpTitle.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string> (d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long> (d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long> (d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool> (d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode> (d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string> (d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string> (d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo> (d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool> (d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString (Shared.HelpList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = EncodeJsonObject (deserializedObject, isShorten);
			return MiniJSON.Json.Serialize (d);
		}

		/// <summary>
		/// Produces the dictionary form that EncodeJsonString serializes. A null response gives an
		/// empty dictionary, which later fails the empty-object check in the string
		/// ParseJsonObject. Scalars become invariant-culture strings; for example, ProcessDelayMs
		/// 250 is stored as "250" under "D".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.HelpList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object> ();

			if (deserializedObject == null) {
				return d;
			}

			if (isShorten) {
				// Enums are stored by Enum.ToString, which gives the member name for a defined
				// value, so parsing depends on ParseEnum accepting that name.
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				// EncodeArray gets the element encoder and the same flag, so each HelpTitle is
				// written in the same key mode as this response and can be read back by the
				// matching ParseArray call.
				d.Add ("Title", BaseJsonDeserializer.EncodeArray<Shared.DataClass.HelpTitle> (deserializedObject.Title, isShorten, JsonDeserializer_Shared_DataClass_HelpTitle.EncodeJsonObject));
				if (deserializedObject.ServicePath != null) {
					d.Add ("P", deserializedObject.ServicePath);
				}
				// The long value is written as a string, not a JSON number, with the invariant
				// culture so the digits do not change with the locale.
				d.Add ("L", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
				d.Add ("D", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("T", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("R", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("U", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
				// Written under "B" as the enum name, matching the ParseEnum call on the same key
				// in the parser.
				d.Add ("B", deserializedObject.BaseErrorCode.ToString ());
				// MessageKey and MessageArg are skipped when null, so their keys are simply
				// missing from the output instead of being JSON null.
				if (deserializedObject.MessageKey != null) {
					d.Add ("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					d.Add ("A", deserializedObject.MessageArg);
				}
				// Unlike the null checks on strings, the mission array is always added. Whatever
				// EncodeArray returns for a null list goes into the dictionary as is.
				d.Add ("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			} else {
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				d.Add ("Title", BaseJsonDeserializer.EncodeArray<Shared.DataClass.HelpTitle> (deserializedObject.Title, isShorten, JsonDeserializer_Shared_DataClass_HelpTitle.EncodeJsonObject));
				if (deserializedObject.ServicePath != null) {
					d.Add ("ServicePath", deserializedObject.ServicePath);
				}
				d.Add ("RequestLatency", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
				d.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
				d.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
				d.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
				if (deserializedObject.MessageKey != null) {
					d.Add ("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					d.Add ("MessageArg", deserializedObject.MessageArg);
				}
				d.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			}

			return d;
		}

	}
}
