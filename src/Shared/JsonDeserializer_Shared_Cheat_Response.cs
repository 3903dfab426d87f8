/*
 * Converts a cheat response between its object form and MiniJSON dictionaries or JSON text. When
 * the flag is true, the common response fields use one-letter keys; otherwise they use full names.
 * Parsing decodes text to an IDictionary and then fills a new response field by field. Encoding
 * goes the other way, and Json.Serialize produces the text. Nested mission entries go through the
 * UserMissionInfo converter with the same flag, so writer and reader must agree on one key style
 * for the whole tree.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_Cheat_Response
	{
		/// <summary>
		/// Always empty for this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return "";
		}
		
		/// <summary>
		/// Maps full names to short keys with true and back with false, using the same ten pairs as
		/// the leader-change response table. ErrorCode, CheatType, AddedInfo and IsUserRegistered
		/// have no short form and keep full names in both styles.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string,string> cd = new Dictionary<string,string>();
			if(isPropertyToShorten)
			{
				cd.Add ("ServicePath", "P");
				cd.Add ("RequestLatency", "L");
				cd.Add ("ProcessDelayMs", "D");
				cd.Add ("ProcessTimeMs", "T");
				cd.Add ("ResponseTimeMs", "R");
				cd.Add ("NeedUpdateAsset", "U");
				cd.Add ("BaseErrorCode", "B");
				cd.Add ("MessageKey", "K");
				cd.Add ("MessageArg", "A");
				cd.Add ("UpdatedMissionInfos", "M");
			}
			else
			{
				cd.Add ("P", "ServicePath");
				cd.Add ("L", "RequestLatency");
				cd.Add ("D", "ProcessDelayMs");
				cd.Add ("T", "ProcessTimeMs");
				cd.Add ("R", "ResponseTimeMs");
				cd.Add ("U", "NeedUpdateAsset");
				cd.Add ("B", "BaseErrorCode");
				cd.Add ("K", "MessageKey");
				cd.Add ("A", "MessageArg");
				cd.Add ("M", "UpdatedMissionInfos");
			}
			return cd;
		}
		
		/// <summary>
		/// Fails with a default response, not null, when the text is not a non-empty JSON object,
		/// so callers can read the out value after either result. For example, "{}" returns false
		/// because its count is zero.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Cheat.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d;
			d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.Cheat.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true whenever it runs. The presence and type of each key are not checked here
		/// and are left to BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Cheat.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Cheat.Response();
			if(isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Cheat.ErrorCode>(d, "ErrorCode");
				// CheatType is parsed as an enum under its full name in both styles.
				deserializedObject.CheatType = BaseJsonDeserializer.ParseEnum<Shared.Cheat.CheatType>(d, "CheatType");
				deserializedObject.AddedInfo = BaseJsonDeserializer.ParseValue<string>(d, "AddedInfo");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Passing isShorten keeps nested mission objects in their parent's key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Cheat.ErrorCode>(d, "ErrorCode");
				deserializedObject.CheatType = BaseJsonDeserializer.ParseEnum<Shared.Cheat.CheatType>(d, "CheatType");
				deserializedObject.AddedInfo = BaseJsonDeserializer.ParseValue<string>(d, "AddedInfo");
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
		
		public static string EncodeJsonString(Shared.Cheat.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize (EncodeJsonObject(deserializedObject, isShorten))	;
		}
		
		/// <summary>
		/// Numbers and booleans become strings, not JSON numbers or booleans: ProcessTimeMs 42
		/// becomes "42" and NeedUpdateAsset false becomes "False". Enums become their ToString
		/// text. A null response gives an empty dictionary.
		/// </summary>
		public static Dictionary<string,object> EncodeJsonObject(Shared.Cheat.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string,object> eo = new Dictionary<string,object>();
			
			if (deserializedObject == null) 
			{
				return eo;
			}
			if(isShorten)
			{
				eo.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				eo.Add ("CheatType", deserializedObject.CheatType.ToString());
				// AddedInfo, ServicePath, MessageKey and MessageArg are skipped when null, so
				// their keys are absent rather than JSON null.
				if(deserializedObject.AddedInfo != null)
					eo.Add ("AddedInfo", deserializedObject.AddedInfo);
				if(deserializedObject.ServicePath != null)
					eo.Add ("P", deserializedObject.ServicePath);
				// InvariantCulture keeps the number text independent of the current thread's
				// culture.
				eo.Add ("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				eo.Add ("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				eo.Add ("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					eo.Add ("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					eo.Add ("A", deserializedObject.MessageArg);
				// The mission list is always added, with each entry encoded in the same key style.
				eo.Add ("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				eo.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				eo.Add ("CheatType", deserializedObject.CheatType.ToString());
				if(deserializedObject.AddedInfo != null)
					eo.Add ("AddedInfo", deserializedObject.AddedInfo);
				if(deserializedObject.ServicePath != null)
					eo.Add ("ServicePath", deserializedObject.ServicePath);
				eo.Add ("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				eo.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				eo.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				eo.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					eo.Add ("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					eo.Add ("MessageArg", deserializedObject.MessageArg);
				// The same list encoding under the full key name, since the branches differ only
				// in key strings.
				eo.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return eo;
		}
	}
}
