/*
 * Converts MessageList responses to and from JSON in full or single-letter key style, and handles
 * the nested MessageData and UserMissionInfo lists through their own converters.
 * ParseJsonObject(string) runs MiniJSON and hands the dictionary to the IDictionary overload.
 * EncodeJsonString serializes the dictionary that EncodeJsonObject builds. The isShorten flag is
 * passed on to ParseArray and EncodeArray, so nested items use the same key style as the outer
 * object. ErrorCode, MessageDatas and IsUserRegistered keep their full names in both styles.
 */
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using Shared;
using Shared.MessageList;

namespace Shared
{
	public static class JsonDeserializer_Shared_MessageList_Response
	{
		/// <summary>
		/// Unlike the request converters, which return Request.ServiceName, this one returns an
		/// empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// These letters belong to this class only. Here "L" means RequestLatency and "R" means
		/// ResponseTimeMs, while the request converters use the same letters for LoginId and
		/// RequestTimeMs. A dictionary from one converter therefore cannot be applied to another
		/// converter's payload. Letters must stay unique because Dictionary.Add throws on a
		/// duplicate.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var convertDic = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				convertDic.Add("ServicePath", "P");
				convertDic.Add("RequestLatency", "L");
				convertDic.Add("ProcessDelayMs", "D");
				convertDic.Add("ProcessTimeMs", "T");
				convertDic.Add("ResponseTimeMs", "R");
				convertDic.Add("NeedUpdateAsset", "U");
				convertDic.Add("BaseErrorCode", "B");
				convertDic.Add("MessageKey", "K");
				convertDic.Add("MessageArg", "A");
				convertDic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				convertDic.Add("P", "ServicePath");
				convertDic.Add("L", "RequestLatency");
				convertDic.Add("D", "ProcessDelayMs");
				convertDic.Add("T", "ProcessTimeMs");
				convertDic.Add("R", "ResponseTimeMs");
				convertDic.Add("U", "NeedUpdateAsset");
				convertDic.Add("B", "BaseErrorCode");
				convertDic.Add("K", "MessageKey");
				convertDic.Add("A", "MessageArg");
				convertDic.Add("M", "UpdatedMissionInfos");
			}

			return convertDic;
		}

		
		public static bool ParseJsonObject(string jsonString, out Response deserializedObject, bool isShorten = true)
		{
			
			var parsedJsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// A non-object root fails the as cast and gives null. Both that case and an empty
			// object return false with a default Response.
			if (parsedJsonObject == null || parsedJsonObject.Count == 0)
			{
				deserializedObject = new Response();
				return false;
			}
			return ParseJsonObject(parsedJsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true after building the out value, and absent keys are left to
		/// BaseJsonDeserializer's handling. ErrorCode and BaseErrorCode are read through ParseEnum,
		/// which pairs with EncodeJsonObject writing them by enum name.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Response();
			
			if (isShorten == true)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
				// The nested MessageData converter receives isShorten, so each element's keys are
				// read in the same style as this object's keys.
				deserializedObject.MessageDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.MessageData>(d, "MessageDatas", isShorten, JsonDeserializer_Shared_DataClass_MessageData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// With short keys the mission list sits under "M", while MessageDatas keeps its
				// full name in both styles.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ErrorCode>(d, "ErrorCode");
				deserializedObject.MessageDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.MessageData>(d, "MessageDatas", isShorten, JsonDeserializer_Shared_DataClass_MessageData.ParseJsonObject);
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

		public static string EncodeJsonString(Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary, which serializes to "{}" and then fails the
		/// string parse path.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Response deserializedObject, bool isShorten = true)
		{
			
			var jsonDic = new Dictionary<string, object>();
			if (deserializedObject == null)
				return jsonDic;
			
			if (isShorten == true)
			{
				// Enums are written by name through ToString, so a BaseErrorCode member is stored
				// as its identifier text and not its numeric value. Numbers and bools become
				// invariant-culture strings, for example ProcessTimeMs 250 becomes "250" and
				// NeedUpdateAsset false becomes "False".
				jsonDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDic.Add("MessageDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.MessageDatas, isShorten, JsonDeserializer_Shared_DataClass_MessageData.EncodeJsonObject));
				// Null strings are skipped rather than written as null entries. Both lists, by
				// contrast, are passed to EncodeArray on every call.
				if (deserializedObject.ServicePath != null)
					jsonDic.Add("P", deserializedObject.ServicePath);
				jsonDic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					jsonDic.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					jsonDic.Add("A", deserializedObject.MessageArg);
				// The UserMissionInfo encoder receives the same isShorten, so the mission entries
				// match the outer key style and can be read back by the parse branch above.
				jsonDic.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// This long-name branch writes the same fields in the same order, with full keys
				// only.
				jsonDic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				jsonDic.Add("MessageDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.MessageDatas, isShorten, JsonDeserializer_Shared_DataClass_MessageData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
					jsonDic.Add("ServicePath", deserializedObject.ServicePath);
				jsonDic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				jsonDic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					jsonDic.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					jsonDic.Add("MessageArg", deserializedObject.MessageArg);
				jsonDic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			
			return jsonDic;
		}
	}
}
