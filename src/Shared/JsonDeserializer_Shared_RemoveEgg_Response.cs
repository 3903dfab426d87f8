/*
 * Converts RemoveEgg.Response objects to and from MiniJSON dictionaries and JSON text, with short
 * or full-name keys chosen by isShorten. The string parser deserializes the text and forwards any
 * non-empty object to the dictionary parser. The dictionary parser reads scalars and enums through
 * BaseJsonDeserializer. For UpdatedMissionInfos, it hands each element to the UserMissionInfo
 * converter. Encoding mirrors this: the dictionary encoder writes each field and delegates the
 * mission list to the same converter class, and the string encoder serializes the result. The
 * isShorten flag is passed down into the nested list, so one call uses a single key scheme
 * throughout.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_RemoveEgg_Response
	{
		/// <summary>
		/// Returns an empty string, unlike the request converters, which return the request type's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;		
		}
		
		/// <summary>
		/// Builds a new map per call: true gives full name to short key, false the inverse. These
		/// letters belong to this type only; here "L" is RequestLatency and "R" is ResponseTimeMs,
		/// while the request converters use them for LoginId and RequestTimeMs. ErrorCode and
		/// IsUserRegistered keep their full names in both modes and have no entry.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				dictionary.Add("ServicePath", "P");
				dictionary.Add("RequestLatency", "L");
				dictionary.Add("ProcessDelayMs", "D");
				dictionary.Add("ProcessTimeMs", "T");
				dictionary.Add("ResponseTimeMs", "R");
				dictionary.Add("NeedUpdateAsset", "U");
				dictionary.Add("BaseErrorCode", "B");
				dictionary.Add("MessageKey", "K");
				dictionary.Add("MessageArg", "A");
				dictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dictionary.Add("P", "ServicePath");
				dictionary.Add("L", "RequestLatency");
				dictionary.Add("D", "ProcessDelayMs");
				dictionary.Add("T", "ProcessTimeMs");
				dictionary.Add("R", "ResponseTimeMs");
				dictionary.Add("U", "NeedUpdateAsset");
				dictionary.Add("B", "BaseErrorCode");
				dictionary.Add("K", "MessageKey");
				dictionary.Add("A", "MessageArg");
				dictionary.Add("M", "UpdatedMissionInfos");
			}
			return dictionary;
		}
		
		public static bool ParseJsonObject(string jsonString, out global::Shared.RemoveEgg.Response deserializedObject, bool isShorten = true)
		{
			// `as IDictionary` yields null when the JSON's top level is not an object, for example
			// a list or a number.
			IDictionary jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object is treated as failure as well. A default Response, never null, is
			// still handed back alongside false.
			if (jsonObject == null || jsonObject.Count == 0)
			{
				deserializedObject = new global::Shared.RemoveEgg.Response();
				return false;
			}
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}
			
		/// <summary>
		/// Always creates a new Response and returns true; absent keys are not reported by this
		/// method. The key set must match how the data was encoded, because a full-name payload
		/// read with isShorten true has no "P", "L" or "D" keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.RemoveEgg.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.RemoveEgg.Response();
			if (isShorten)
			{
				// ErrorCode is read under its full name in both branches, since it has no short
				// form in the convert map.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.RemoveEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The list is parsed through a delegate to the UserMissionInfo parser. isShorten
				// is forwarded, so nested elements are read with the same key scheme as this
				// object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<global::Shared.DataClass.UserMissionInfo>(global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.RemoveEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<global::Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<global::Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<global::Shared.DataClass.UserMissionInfo>(global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(global::Shared.RemoveEgg.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null response encodes to an empty dictionary. EncodeJsonString turns that into "{}",
		/// which the string ParseJsonObject rejects with false.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.RemoveEgg.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// Enum values are written with ToString, which gives the member name, or the
				// number as text if the value has no named member.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null string field is left out instead of being written as a JSON null.
				// Optional keys such as "P", "K" and "A" may therefore be missing from the output.
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// Numeric and boolean fields are stored as invariant-culture text: a latency of 15
				// becomes "15" and a true NeedUpdateAsset becomes "True", whatever the locale.
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// The "M" key is always added, holding whatever EncodeArray returns for the list.
				// Each element is encoded by the UserMissionInfo encoder with the same isShorten
				// value, keeping nested keys in the same scheme as the outer object.
				d.Add("M", BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<global::Shared.DataClass.UserMissionInfo>(global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<global::Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<global::Shared.DataClass.UserMissionInfo>(global::Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
