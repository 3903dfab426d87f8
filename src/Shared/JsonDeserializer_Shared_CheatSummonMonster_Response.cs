/*
 * Converts a CheatSummonMonster.Response, including its UserMissionInfo list, to and from MiniJSON
 * dictionaries and JSON text. The list elements are handled by the UserMissionInfo mapper, which
 * receives the same isShorten flag so nested keys match the outer style. The ten base response
 * fields have one-letter keys in GetConvertDictionary, while ErrorCode and IsUserRegistered keep
 * their full names in both modes. The string overloads only deserialize or serialize text around
 * the dictionary overloads.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Json = MiniJSON.Json;
	
	public static class JsonDeserializer_Shared_CheatSummonMonster_Response
	{
		/// <summary>
		/// Returns String.Empty; no service name is taken from the response type.
		/// </summary>
		public static string GetServiceName()
		{
			return String.Empty;
		}

		/// <summary>
		/// Builds a new mapping per call, from full names to letters when true and from letters
		/// back to names when false. The letters are specific to response fields. "R" means
		/// ResponseTimeMs and "L" means RequestLatency here, whereas the request tables use them
		/// for RequestTimeMs and LoginId.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
					convertDictionary.Add("ServicePath", "P");
					convertDictionary.Add("RequestLatency", "L");
					convertDictionary.Add("ProcessDelayMs", "D");
					convertDictionary.Add("ProcessTimeMs", "T");
					convertDictionary.Add("ResponseTimeMs", "R");
					convertDictionary.Add("NeedUpdateAsset", "U");
					convertDictionary.Add("BaseErrorCode", "B");
					convertDictionary.Add("MessageKey", "K");
					convertDictionary.Add("MessageArg", "A");
					convertDictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
					convertDictionary.Add("P", "ServicePath");
					convertDictionary.Add("L", "RequestLatency");
					convertDictionary.Add("D", "ProcessDelayMs");
					convertDictionary.Add("T", "ProcessTimeMs");
					convertDictionary.Add("R", "ResponseTimeMs");
					convertDictionary.Add("U", "NeedUpdateAsset");
					convertDictionary.Add("B", "BaseErrorCode");
					convertDictionary.Add("K", "MessageKey");
					convertDictionary.Add("A", "MessageArg");
					convertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}

		/// <summary>
		/// Returns false, with a new default Response in the out parameter, when the text does not
		/// become a dictionary or becomes an empty one.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out CheatSummonMonster.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
					deserializedObject = new CheatSummonMonster.Response();
					return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always reports true once every field has been assigned. isShorten decides the key
		/// spelling and is forwarded to the mission parser, so the nested items must use the same
		/// style.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out CheatSummonMonster.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new CheatSummonMonster.Response();

			if (isShorten)
			{
					// ErrorCode is looked up by its full name in both branches, as it has no short
					// key.
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatSummonMonster.ErrorCode>(d, "ErrorCode");
					deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
					deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
					deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
					deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
					deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
					deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
					deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
					deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
					// The mission list is read through ParseArray, with the UserMissionInfo parser
					// supplied as a delegate for its elements.
					deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
					deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatSummonMonster.ErrorCode>(d, "ErrorCode");
					deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
					deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
					deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
					deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
					deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
					deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
					deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
					deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
					deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
					deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
					deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;

		}

		public static string EncodeJsonString(CheatSummonMonster.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary. Otherwise the keys written here mirror those
		/// read by the parse branches for the same isShorten value.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(CheatSummonMonster.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string,object>();

			if (deserializedObject == null)
			{
				return jsonObject;
			}

			if (isShorten)
			{
					// Both enum fields are written by member name through ToString(), so renaming
					// a member changes the encoded text.
					jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
					if (deserializedObject.ServicePath != null)
					{
						jsonObject.Add("P", deserializedObject.ServicePath);
					}
					// Numbers and booleans become invariant-culture strings; for example,
					// ProcessDelayMs 250 becomes "250" and NeedUpdateAsset becomes "True" or
					// "False".
					jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());
					// Null message strings are dropped instead of being written as JSON null.
					if (deserializedObject.MessageKey != null)
					{
						jsonObject.Add("K", deserializedObject.MessageKey);
					}
					if (deserializedObject.MessageArg != null)
					{
						jsonObject.Add("A", deserializedObject.MessageArg);
					}
					// The "M" key is added on every call. Its value is whatever EncodeArray
					// produces from the list and the UserMissionInfo encoder.
					jsonObject.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
					jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
					if (deserializedObject.ServicePath != null)
					{
						jsonObject.Add("ServicePath", deserializedObject.ServicePath);
					}
					jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
					if (deserializedObject.MessageKey != null)
					{
						jsonObject.Add("MessageKey", deserializedObject.MessageKey);
					}
					if (deserializedObject.MessageArg != null)
					{
						jsonObject.Add("MessageArg", deserializedObject.MessageArg);
					}
					jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return jsonObject;
		}
	}
}
