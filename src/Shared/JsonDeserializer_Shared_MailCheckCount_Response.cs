/*
 * Converts the mail-count response between object form and JSON, with a flag choosing one-letter
 * keys or full property names for the common response fields. ParseJsonObject(string) deserializes
 * with MiniJSON and passes the dictionary to the IDictionary overload, and EncodeJsonString wraps
 * EncodeJsonObject with Json.Serialize. The nested UpdatedMissionInfos list goes to the
 * UserMissionInfo converter with the same flag, so nested objects use the same key style.
 * ErrorCode, RewardBoxCount, MessageCount and IsUserRegistered keep their full names in both
 * modes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_MailCheckCount_Response
	{
		/// <summary>
		/// Returns an empty string. Unlike the request converter, this one has no service name of
		/// its own.
		/// </summary>
		public static string GetServiceName()
		{
			return "";
		}
		
		/// <summary>
		/// This rename table covers only the ten shared response fields, mapping long name to
		/// letter when true and letter to long name when false. A new dictionary is built on each
		/// call. The letters are specific to each type: here "L" is RequestLatency and "R" is
		/// ResponseTimeMs, whereas the request converter uses them for LoginId and RequestTimeMs.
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
			out Shared.MailCheckCount.Response deserializedObject,
			bool isShorten = true)
		{
			// The as-cast gives null when the root is not a JSON object, such as an array or a
			// bare value.
			IDictionary dic = Json.Deserialize(jsonString) as IDictionary;
			
			// An empty object also fails. The out parameter is still assigned a new default
			// Response, so it is never null.
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.MailCheckCount.Response();
				return false;
			}
			
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		
		public static bool ParseJsonObject(
			IDictionary d,
			out Shared.MailCheckCount.Response deserializedObject,
			bool isShorten = true)
		{
			// Starts from a new Response and assigns every field from its key. It always returns
			// true, so a dictionary missing keys still reports success here.
			deserializedObject = new Shared.MailCheckCount.Response();
			
			if (isShorten == true)
			{
				// ErrorCode, RewardBoxCount and MessageCount use the same key in both branches.
				// Only the base response fields switch to one-letter keys.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MailCheckCount.ErrorCode>(d, "ErrorCode");
				deserializedObject.RewardBoxCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxCount");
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
				// Passes isShorten on so each element is read with the matching UserMissionInfo
				// key style. The method group is the per-element parser.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// The key names in this branch match the encoder's long-name branch one for one.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.MailCheckCount.ErrorCode>(d, "ErrorCode");
				deserializedObject.RewardBoxCount = BaseJsonDeserializer.ParseValue<int>(d, "RewardBoxCount");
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
		
		public static string EncodeJsonString(
			Shared.MailCheckCount.Response deserializedObject,
			bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(
			Shared.MailCheckCount.Response deserializedObject,
			bool isShorten = true)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			
			// Null input gives an empty dictionary, which serializes to an empty JSON object.
			if (deserializedObject == null)
			{
				return data;
			}
			
			if (isShorten == true)
			{
				// Enums are written with ToString(), which gives the member name, or the number
				// for a value with no named member. Numbers and bools use the invariant culture so
				// the output does not depend on locale; for example, a RequestLatency of 42 is
				// written as the string "42".
				data.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				data.Add("RewardBoxCount", deserializedObject.RewardBoxCount.ToString(CultureInfo.InvariantCulture));
				data.Add("MessageCount", deserializedObject.MessageCount.ToString(CultureInfo.InvariantCulture));
				// Null strings are omitted rather than written as null. ServicePath, MessageKey
				// and MessageArg all follow this rule.
				if (deserializedObject.ServicePath != null)
				{
					data.Add("P", deserializedObject.ServicePath);
				}
				data.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				data.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				data.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				data.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				data.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					data.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					data.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is encoded element by element through the UserMissionInfo
				// encoder with the same flag, so keys inside each element match the outer style.
				data.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				data.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Long-name branch: same fields, order and null checks as above, with keys taken
				// from the left side of the rename table.
				data.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				data.Add("RewardBoxCount", deserializedObject.RewardBoxCount.ToString(CultureInfo.InvariantCulture));
				data.Add("MessageCount", deserializedObject.MessageCount.ToString(CultureInfo.InvariantCulture));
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
