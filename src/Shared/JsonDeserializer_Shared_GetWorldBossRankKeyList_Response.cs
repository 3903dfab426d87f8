/*
 * Converts world-boss rank-key list responses to and from MiniJSON dictionaries and strings, in
 * the same two key styles as the request converters. The string parser hands a non-empty MiniJSON
 * dictionary to the dictionary parser. The two array fields are delegated element by element to
 * the RankKeyData and UserMissionInfo converters. EncodeJsonObject mirrors the parser field for
 * field, and EncodeJsonString serializes its result. Short letters here are reused with other
 * meanings than in the request converters: "L" is RequestLatency and "R" is ResponseTimeMs, so a
 * dictionary must be read with the converter for its own message type.
 */
namespace Shared
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using ServerConstants = Shared.BaseSocketItem;

	public static class JsonDeserializer_Shared_GetWorldBossRankKeyList_Response
	{
		public static string GetServiceName()
		{
			// Unlike the request converters, this returns an empty string rather than a service
			// name constant.
			return string.Empty;
		}

		/// <summary>
		/// Covers the ten base-response fields that have short letters. ErrorCode, RankKeyDatas and
		/// IsUserRegistered keep full names in both styles, so they have no entry. Each call builds
		/// a new dictionary, so callers may modify it.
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

		/// <summary>
		/// Yields false and an empty response when MiniJSON does not produce a non-empty
		/// dictionary; otherwise it returns whatever the dictionary overload returns, which is
		/// always true.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetWorldBossRankKeyList.Response deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (dic != null && dic.Count != 0)
			{
				bool ret = ParseJsonObject(dic, out deserializedObject, isShorten);
				return ret;
			}

			deserializedObject = new Shared.GetWorldBossRankKeyList.Response();
			return false;
		}

		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GetWorldBossRankKeyList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetWorldBossRankKeyList.Response();
			if(isShorten)
			{
				// ErrorCode and RankKeyDatas are looked up by full name even in the short style.
				// Enums are parsed through ParseEnum, whose counterpart in the encoder writes the
				// enum name via ToString.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetWorldBossRankKeyList.ErrorCode>(d, "ErrorCode");
				// Each array element is parsed by
				// JsonDeserializer_Shared_DataClass_RankKeyData.ParseJsonObject. isShorten is
				// forwarded alongside it, so both ParseArray and the nested converter get the same
				// key-style choice.
				deserializedObject.RankKeyDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RankKeyData>(d, "RankKeyDatas", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.RankKeyData>(JsonDeserializer_Shared_DataClass_RankKeyData.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				// BaseErrorCode uses the BaseSocketItem enum, which this file also aliases as
				// ServerConstants.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Mission infos sit under "M" in the short style and are parsed per element by the
				// UserMissionInfo converter.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetWorldBossRankKeyList.ErrorCode>(d, "ErrorCode");
				deserializedObject.RankKeyDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RankKeyData>(d, "RankKeyDatas", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.RankKeyData>(JsonDeserializer_Shared_DataClass_RankKeyData.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.GetWorldBossRankKeyList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response encodes to an empty dictionary. The insertion order here follows the
		/// parser's field order, and each branch uses distinct keys, so Dictionary.Add never meets
		/// a duplicate.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.GetWorldBossRankKeyList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				// Enum values are written as their names, not their numbers, and are read back
				// through BaseJsonDeserializer.ParseEnum.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The array goes through EncodeArray with the RankKeyData encoder and the same
				// isShorten flag. What a null array produces depends on EncodeArray.
				d.Add("RankKeyDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RankKeyData>(deserializedObject.RankKeyDatas, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.RankKeyData>(JsonDeserializer_Shared_DataClass_RankKeyData.EncodeJsonObject)));
				// ServicePath, MessageKey and MessageArg are written only when non-null; the other
				// fields are always present.
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// A boolean is written as its invariant string, such as "True" or "False", rather
				// than as a JSON boolean.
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
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch writes the same fields in the same order as the short
				// branch above; only the ten base-response keys differ.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("RankKeyDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RankKeyData>(deserializedObject.RankKeyDatas, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.RankKeyData>(JsonDeserializer_Shared_DataClass_RankKeyData.EncodeJsonObject)));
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
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
	}
}
