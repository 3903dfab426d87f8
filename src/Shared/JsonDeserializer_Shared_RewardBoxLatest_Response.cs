/*
 * Converts the latest-reward-box response between object form and JSON, with a compact mode that
 * uses one-letter keys and a full-name mode. The string entry points wrap the dictionary ones.
 * Parsing runs Json.Deserialize and then the IDictionary overload, and encoding runs
 * EncodeJsonObject and then Json.Serialize. ErrorCode, the two bool flags MailLatest and
 * MessageLatest, and IsUserRegistered keep their full names in both modes, while the other
 * response fields switch keys. UpdatedMissionInfos is handed to the UserMissionInfo converter
 * along with the mode flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_RewardBoxLatest_Response
	{
		/// <summary>
		/// Returns an empty string because no service name is attached to this response type.
		/// </summary>
		public static string GetServiceName()
		{
			return "";
		}
		
		/// <summary>
		/// Builds a new table on every call that maps the ten common response fields between long
		/// names and letters, with the direction set by the flag. Fields outside it, such as
		/// MailLatest, are not renamed by either branch of the parser or encoder.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			if (isPropertyToShorten == true)
			{
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			
			return dic;
		}
		
		public static bool ParseJsonObject(
			string jsonString,
			out Shared.RewardBoxLatest.Response deserializedObject,
			bool isShorten = true)
		{
			// If the JSON root is an array or a scalar, the cast produces null and parsing fails
			// below.
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			
			// Empty or non-object input returns false but still assigns a default Response, so the
			// out value is never null.
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.RewardBoxLatest.Response();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(
			IDictionary d,
			out Shared.RewardBoxLatest.Response deserializedObject,
			bool isShorten = true)
		{
			// Returns true whenever it is reached, and the result says nothing about which keys
			// were found. Each field is assigned from its key in the dictionary.
			deserializedObject = new Shared.RewardBoxLatest.Response();
			
			if (isShorten == true)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxLatest.ErrorCode>(d, "ErrorCode");
				// MailLatest and MessageLatest are read under their full names even in compact
				// mode.
				deserializedObject.MailLatest = BaseJsonDeserializer.ParseValue<bool>(d, "MailLatest");
				deserializedObject.MessageLatest = BaseJsonDeserializer.ParseValue<bool>(d, "MessageLatest");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The flag is forwarded so nested mission entries are read with the same key style
				// as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// The key names in this branch match the encoder's full-name branch one for one.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RewardBoxLatest.ErrorCode>(d, "ErrorCode");
				deserializedObject.MailLatest = BaseJsonDeserializer.ParseValue<bool>(d, "MailLatest");
				deserializedObject.MessageLatest = BaseJsonDeserializer.ParseValue<bool>(d, "MessageLatest");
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
		
		public static string EncodeJsonString(
			Shared.RewardBoxLatest.Response deserializedObject,
			bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.RewardBoxLatest.Response deserializedObject,
			bool isShorten = true)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			
			// Null input yields an empty dictionary instead of an exception.
			if (deserializedObject == null)
			{
				return data;
			}
			
			if (isShorten == true)
			{
				data.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Bools are written as strings through the invariant culture, giving "True" or
				// "False". Longs are written the same way, so a ResponseTimeMs of 1200 becomes
				// "1200" with no group separators.
				data.Add("MailLatest", deserializedObject.MailLatest.ToString(CultureInfo.InvariantCulture));
				data.Add("MessageLatest", deserializedObject.MessageLatest.ToString(CultureInfo.InvariantCulture));
				// ServicePath, MessageKey and MessageArg are added only when non-null, so a null
				// value is absent from the JSON rather than written as null.
				if (deserializedObject.ServicePath != null)
				{
					data.Add("P", deserializedObject.ServicePath);
				}
				data.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				data.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				data.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// Enum values are written with ToString(), which produces the member name, or the
				// numeric value if there is no named member.
				data.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					data.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					data.Add("A", deserializedObject.MessageArg);
				}
				// Each mission entry is encoded with the UserMissionInfo converter under the same
				// flag, so keys inside the elements follow the outer style.
				data.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				data.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch: same fields and null checks as the compact one. Only the keys
				// differ.
				data.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				data.Add("MailLatest", deserializedObject.MailLatest.ToString(CultureInfo.InvariantCulture));
				data.Add("MessageLatest", deserializedObject.MessageLatest.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null)
				{
					data.Add("ServicePath", deserializedObject.ServicePath);
				}
				data.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				data.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				data.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				data.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					data.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					data.Add("MessageArg", deserializedObject.MessageArg);
				}
				data.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				data.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return data;
		}
	}
}
