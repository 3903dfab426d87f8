/*
 * Converts a BattleChallengeStart response to and from MiniJSON dictionaries under either short or
 * full keys, including its nested battle data, host info and mission list. Parsing goes from the
 * string overload to the dictionary overload, which hands each nested object to its own type's
 * ParseJsonObject. It passes isShorten along, so every level uses the same key scheme. Encoding
 * mirrors this through each nested type's EncodeJsonObject. The short letters are chosen per type:
 * here L is RequestLatency and R is ResponseTimeMs, whereas the request uses them for LoginId and
 * RequestTimeMs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleChallengeStart_Response
	{
		/// <summary>
		/// Returns an empty name, unlike the request serializer, which reports the
		/// BattleChallengeStart service name.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		/// <summary>
		/// Only the ten base fields have short forms. ErrorCode, BattleDataTransfer, BattleHostInfo
		/// and IsUserRegistered keep their full keys in both modes. With the flag false the table
		/// reads backwards; for example, U maps to NeedUpdateAsset.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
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
			else {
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
		public static bool ParseJsonObject(string jsonString,out Shared.BattleChallengeStart.Response deserializedObject, bool isShorten = true)
		{
			// JSON that is not an object, or an object with no keys, gives false with a default
			// response in the out parameter.
			IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.BattleChallengeStart.Response();return false;
			}
			return ParseJsonObject(dic, out deserializedObject,isShorten);
		}
		/// <summary>
		/// Returns true whatever the dictionary holds; absent or unconvertible keys are left to the
		/// BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleChallengeStart.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleChallengeStart.Response();
			if (isShorten)
			{
				// Enum fields are read through ParseEnum, which pairs with the encoder writing
				// each enum as its ToString text.
				deserializedObject.ErrorCode =  BaseJsonDeserializer.ParseEnum<Shared.BattleChallengeStart.ErrorCode>(d, "ErrorCode");
				// ParseClass receives the nested type's parser as a delegate together with
				// isShorten. The BattleDataTransfer object's own fields are therefore read with
				// the same short or full keys as this level.
				deserializedObject.BattleDataTransfer =  BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer",isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				deserializedObject.BattleHostInfo =  BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo",isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode =  BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The mission list under key M is parsed element by element with the
				// UserMissionInfo parser passed in as a delegate.
				deserializedObject.UpdatedMissionInfos =  BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M",isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode =  BaseJsonDeserializer.ParseEnum<Shared.BattleChallengeStart.ErrorCode>(d, "ErrorCode");
				deserializedObject.BattleDataTransfer =  BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer",isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				deserializedObject.BattleHostInfo =  BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo",isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode =  BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos =  BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos",isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true; 
		}
		public static string EncodeJsonString(Shared.BattleChallengeStart.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject,isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChallengeStart.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			// A null response gives an empty dictionary, and the string parser refuses the
			// resulting {}.
			if(deserializedObject == null){ return dic; }
			if (isShorten)
			{
				// Enums are written with plain ToString: a declared member becomes its name, and a
				// value outside the declared members comes out as digits in text.
				dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
				// Each nested object is encoded as a nested dictionary by its own encoder, and is
				// left out entirely when null.
				if(deserializedObject.BattleDataTransfer != null)
				{
					dic.Add("BattleDataTransfer",JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				if(deserializedObject.BattleHostInfo != null)
				{
					dic.Add("BattleHostInfo",JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				if(deserializedObject.ServicePath != null)
				{
					dic.Add("P", deserializedObject.ServicePath);
				}
				// Longs and booleans become invariant-culture strings. For example, a
				// RequestLatency of 35 becomes "L": "35" and NeedUpdateAsset false becomes "U":
				// "False".
				dic.Add("L",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dic.Add("D",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("T",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("R",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("U",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dic.Add("B",deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					dic.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					dic.Add("A", deserializedObject.MessageArg);
				}
				// Unlike the nested objects and strings, the mission list is added without a null
				// check; how a null list is written is up to EncodeArray.
				dic.Add("M",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				// This branch differs only in keys. The nested encoders receive isShorten false,
				// so their fields also use full names.
				dic.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
				if(deserializedObject.BattleDataTransfer != null)
				{
					dic.Add("BattleDataTransfer",JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				if(deserializedObject.BattleHostInfo != null)
				{
					dic.Add("BattleHostInfo",JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				if(deserializedObject.ServicePath != null)
				{
					dic.Add("ServicePath", deserializedObject.ServicePath);
				}
				dic.Add("RequestLatency",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dic.Add("ProcessDelayMs",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("ResponseTimeMs",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("NeedUpdateAsset",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dic.Add("BaseErrorCode",deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					dic.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					dic.Add("MessageArg", deserializedObject.MessageArg);
				}
				dic.Add("UpdatedMissionInfos",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dic; 
		}
	}
}
