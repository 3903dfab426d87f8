/*
 * Converts a CraftBreak response to and from MiniJSON dictionary form, under the short or full key
 * scheme that isShorten selects. The ten response header fields listed by GetConvertDictionary are
 * renamed by the scheme. ErrorCode, UserRewardInfo, ResultMoney and IsUserRegistered keep their
 * full names in both schemes. Nested reward and mission objects go to their own converters with
 * the same isShorten value, so one flag decides the keys at every depth. The letters belong to
 * this type alone: here L is RequestLatency and R is ResponseTimeMs, while the request converter
 * uses L for LoginId and R for RequestTimeMs, so a dictionary must be read with its own type's
 * map.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_CraftBreak_Response
	{
		public static string GetServiceName()
		{
			// Returns an empty string, whereas the request converters return their request type's
			// ServiceName.
			return string.Empty;
		}
	
		/// <summary>
		/// Builds a new map on each call. True maps full names to letters, e.g. "ResponseTimeMs" →
		/// "R", and false maps them back. Each letter is used once per direction, which
		/// Dictionary.Add requires because it throws on a repeated key.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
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
	
		public static bool ParseJsonObject(string jsonString, out Shared.CraftBreak.Response deserializedObject, bool isShorten = true)
		{
			// Rejects input that is not a JSON object, as well as "{}". In both cases the result
			// is a default response and false.
			System.Collections.IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				deserializedObject = new Shared.CraftBreak.Response();
				return false;
			}
	
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
	
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CraftBreak.Response deserializedObject, bool isShorten = true)
		{
			// Set before any field is read, so the out value is assigned on every path. The method
			// returns true even when none of the expected keys are present.
			deserializedObject = new Shared.CraftBreak.Response();
			if(isShorten)
			{
				// Two separate enums are read here. The CraftBreak ErrorCode uses the key
				// "ErrorCode" in both schemes, while the shared BaseSocketItem.BaseErrorCode uses
				// "B" when shortened.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftBreak.ErrorCode>(d, "ErrorCode");
				// The nested reward info is decoded by the reward converter's ParseJsonObject,
				// which receives this call's isShorten, so its keys follow the same scheme as the
				// parent.
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission infos are parsed with the mission converter's ParseJsonObject and the
				// same isShorten, so the objects inside the array are read under the parent's
				// scheme.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// The same fields are read in the same order as the short branch, using full key
				// names. A field added to one branch has to be added to the other, and to
				// GetConvertDictionary if it gets a short key.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CraftBreak.ErrorCode>(d, "ErrorCode");
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.ResultMoney = BaseJsonDeserializer.ParseValue<long>(d, "ResultMoney");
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
	
		public static string EncodeJsonString(Shared.CraftBreak.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
	
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CraftBreak.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null response encodes to an empty dictionary. As "{}", this text makes
			// ParseJsonObject(string) return false.
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			if(isShorten)
			{
				// Enums are written by name through ToString(). A value that has no declared name
				// would be written as its number instead.
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Reward info is left out when null. UpdatedMissionInfos below is added without a
				// null check, so EncodeArray alone decides how a null list is written.
				if(deserializedObject.UserRewardInfo != null)
				{
					jsonDictionary.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				// Numbers are written as invariant-culture strings, e.g. ResultMoney 2500 becomes
				// "2500", not a JSON number.
				jsonDictionary.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null)
				{
					jsonDictionary.Add("P", deserializedObject.ServicePath);
				}
				jsonDictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// bool.ToString writes NeedUpdateAsset true as the string "True", not the JSON
				// literal true.
				jsonDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				// MessageKey and MessageArg are written only when not null, so a decoded
				// dictionary has K and A only when they had values.
				if(deserializedObject.MessageKey != null)
				{
					jsonDictionary.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					jsonDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The mission encoder delegate receives the same isShorten, so nested keys match
				// the scheme that the parser's ParseArray call will use.
				jsonDictionary.Add("M", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Mirrors the short branch field for field, using full key names. The reward and
				// mission encoders get false here, so nested objects also use full names.
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.UserRewardInfo != null)
				{
					jsonDictionary.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				jsonDictionary.Add("ResultMoney", deserializedObject.ResultMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null)
				{
					jsonDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				jsonDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					jsonDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					jsonDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				jsonDictionary.Add("UpdatedMissionInfos", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}
}
