/*
 * Converts a leader-change response between its object form and MiniJSON dictionaries or JSON
 * text, in a compact key style or a full-name style chosen by a flag. Parsing goes from text to an
 * IDictionary and then fills a new response field by field. Encoding goes from the object to a
 * Dictionary<string,object> and then through Json.Serialize. Both ends must use the same style: a
 * dictionary written with the flag true uses keys such as "P" and "M", while reading it with false
 * looks for "ServicePath" and "UpdatedMissionInfos". Nested mission entries go to the
 * UserMissionInfo converter with the same flag.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_ChangeLeader_Response
	{
		/// <summary>
		/// Always empty for this response type, whereas the Cheat request converter returns its
		/// request's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return "";
		}
		
		/// <summary>
		/// Builds the key-renaming table: true maps full names to short keys (ServicePath to "P"),
		/// and false maps them back ("P" to ServicePath). Only the ten shared response fields have
		/// short forms. ErrorCode, LeaderCardSlot, LeaderCardBitMap and IsUserRegistered keep their
		/// full names in both styles, which matches the parse and encode methods. Both branches
		/// must list the same pairs, and each short key must stay unique, or the reverse branch's
		/// Add throws.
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
		/// Returns false with a new default response, not null, when the text does not decode to a
		/// non-empty JSON object. For example, "{}" fails because its count is zero, and "[1,2]"
		/// fails because it is not an IDictionary.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.ChangeLeader.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d;
			d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.ChangeLeader.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always creates a fresh response and returns true. Missing or mistyped keys are not
		/// checked here and are left to BaseJsonDeserializer. The two branches differ only in the
		/// key strings.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.ChangeLeader.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.ChangeLeader.Response();
			if(isShorten)
			{
				// These three fields and IsUserRegistered are read under full names even in the
				// short style.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeLeader.ErrorCode>(d, "ErrorCode");
				deserializedObject.LeaderCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "LeaderCardSlot");
				deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<string>(d, "LeaderCardBitMap");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Passing isShorten on reads each nested mission object in its parent's key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ChangeLeader.ErrorCode>(d, "ErrorCode");
				deserializedObject.LeaderCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "LeaderCardSlot");
				deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<string>(d, "LeaderCardBitMap");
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
		
		public static string EncodeJsonString(Shared.ChangeLeader.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize (EncodeJsonObject(deserializedObject, isShorten))	;
		}
		
		/// <summary>
		/// Writes numbers and booleans as strings, not as JSON numbers: LeaderCardSlot 3 becomes
		/// "3" and NeedUpdateAsset true becomes "True". Enums are written as their ToString text. A
		/// null response yields an empty dictionary, so EncodeJsonString writes an empty object.
		/// Each key is added once, and a repeated key would make Add throw.
		/// </summary>
		public static Dictionary<string,object> EncodeJsonObject(Shared.ChangeLeader.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string,object> eo = new Dictionary<string,object>();
			
			if (deserializedObject == null) 
			{
				return eo;
			}
			if(isShorten)
			{
				eo.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				// InvariantCulture keeps the number text independent of the current thread's
				// culture.
				eo.Add ("LeaderCardSlot", deserializedObject.LeaderCardSlot.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as JSON null, so the key is simply
				// absent.
				if(deserializedObject.LeaderCardBitMap != null)
					eo.Add ("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
				if(deserializedObject.ServicePath != null)
					eo.Add ("P", deserializedObject.ServicePath);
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
				// The mission list is always added, with each entry encoded by the UserMissionInfo
				// converter in the same key style.
				eo.Add ("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				eo.Add ("ErrorCode", deserializedObject.ErrorCode.ToString());
				eo.Add ("LeaderCardSlot", deserializedObject.LeaderCardSlot.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LeaderCardBitMap != null)
					eo.Add ("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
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
				eo.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				eo.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return eo;
		}
	}
}
