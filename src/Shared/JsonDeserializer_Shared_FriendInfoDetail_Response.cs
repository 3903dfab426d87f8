/*
 * Converts a friend-detail response between its object form and MiniJSON dictionaries or strings,
 * using one-letter keys for the common response fields when isShorten is true and full names
 * otherwise. The string parser passes a deserialized dictionary to the dictionary parser, which
 * reads each field through BaseJsonDeserializer. The nested FriendInfo object and the mission list
 * go to their own converters with the same isShorten. Encoding builds the matching dictionary, and
 * EncodeJsonString serializes it. ErrorCode, FriendInfo and IsUserRegistered keep their full keys
 * in both layouts.
 */
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendInfoDetail_Response
	{
		/// <summary>
		/// Returns string.Empty; this converter ties no service name to the response type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Uses the same ten short keys as the friend-deck response, so "T" means ProcessTimeMs and
		/// "R" means ResponseTimeMs in both. A new instance is built on each call, mapping full to
		/// short for true and short to full for false.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dictionary = new Dictionary<string, string>();

			if(isPropertyToShorten)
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

		public static bool ParseJsonObject(string jsonString, out Shared.FriendInfoDetail.Response deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object "{}" and any text that MiniJSON doesn't return as a dictionary both
			// give false. The out parameter still holds a new default response, so it is never
			// null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendInfoDetail.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, even one with none of the expected keys. isShorten
		/// decides only which names are looked up; for example, ProcessTimeMs is read from "T" in
		/// the short layout and from "ProcessTimeMs" in the full one.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendInfoDetail.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendInfoDetail.Response();
			
			if(isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendInfoDetail.ErrorCode>(d, "ErrorCode");
				// FriendInfo is a single nested object read through ParseClass with the
				// FriendInfoDetail data converter. That converter receives isShorten, so the
				// nested keys follow the same layout.
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfoDetail>(d, "FriendInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_FriendInfoDetail.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// The mission list goes through ParseArray with the UserMissionInfo converter,
				// under "M" or "UpdatedMissionInfos".
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendInfoDetail.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfoDetail>(d, "FriendInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_FriendInfoDetail.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.FriendInfoDetail.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendInfoDetail.Response deserializedObject, bool isShorten = true)
		{
			var ret = new Dictionary<string, object>();

			// A null response returns an empty dictionary, which EncodeJsonString writes as "{}";
			// the string parser then treats that as a failed parse.
			if(deserializedObject == null)
			{
				return ret;
			}

			if(isShorten)
			{
				ret.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// FriendInfo is encoded through the FriendInfoDetail converter's EncodeJsonObject
				// only when it is present. A null friend leaves the key out entirely instead of
				// writing a null value.
				if(deserializedObject.FriendInfo != null)
					ret.Add("FriendInfo", Shared.JsonDeserializer_Shared_DataClass_FriendInfoDetail.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				if(deserializedObject.ServicePath != null)
					ret.Add("P", deserializedObject.ServicePath);
				// Longs and bools are written as invariant-culture strings, so a ResponseTimeMs of
				// 2048 is "2048" and NeedUpdateAsset true is "True" whatever the current culture.
				// ErrorCode and BaseErrorCode are written as enum member names.
				ret.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				ret.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				ret.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					ret.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					ret.Add("A", deserializedObject.MessageArg);
				// The mission list is always added, null or not, and the UserMissionInfo converter
				// encodes each element in the same layout.
				ret.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				ret.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.FriendInfo != null)
					ret.Add("FriendInfo", Shared.JsonDeserializer_Shared_DataClass_FriendInfoDetail.EncodeJsonObject(deserializedObject.FriendInfo, isShorten));
				if(deserializedObject.ServicePath != null)
					ret.Add("ServicePath", deserializedObject.ServicePath);
				ret.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				ret.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					ret.Add("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					ret.Add("MessageArg", deserializedObject.MessageArg);
				ret.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return ret;
		}
	}
}
