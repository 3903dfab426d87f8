/*
 * Converts a world-boss rank-list response between its object form and MiniJSON dictionaries or
 * strings, in either a shortened-key or a full-name key form chosen by the isShorten flag. Parsing
 * goes from string through MiniJSON.Json.Deserialize to the IDictionary overload, which fills a
 * new Response field by field through BaseJsonDeserializer. Encoding goes the other way:
 * EncodeJsonObject builds the dictionary and EncodeJsonString serializes it. Nested RankData and
 * UserMissionInfo arrays are handed to their own per-type deserializers with the same flag, so the
 * whole tree uses one key form.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetWorldBossRankList_Response
	{
		public static string GetServiceName()
		{
			// Returns an empty string for this response type.
			return string.Empty;
		}

		/// <summary>
		/// When the flag is true this maps full names to short keys, for example "ProcessDelayMs"
		/// to "D"; when false it is the exact inverse, "D" to "ProcessDelayMs". Only the ten base
		/// fields appear. ErrorCode, RankDatas and IsUserRegistered are absent because both forms
		/// use their full names.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string,string> d = new Dictionary<string,string>();
			if(isPropertyToShorten)
			{
				d.Add("ServicePath","P");
				d.Add("RequestLatency","L");
				d.Add("ProcessDelayMs","D");
				d.Add("ProcessTimeMs","T");
				d.Add("ResponseTimeMs","R");
				d.Add("NeedUpdateAsset","U");
				d.Add("BaseErrorCode","B");
				d.Add("MessageKey","K");
				d.Add("MessageArg","A");
				d.Add("UpdatedMissionInfos","M");
			}
			else
			{
				d.Add("P","ServicePath");
				d.Add("L","RequestLatency");
				d.Add("D","ProcessDelayMs");
				d.Add("T","ProcessTimeMs");
				d.Add("R","ResponseTimeMs");
				d.Add("U","NeedUpdateAsset");
				d.Add("B","BaseErrorCode");
				d.Add("K","MessageKey");
				d.Add("A","MessageArg");
				d.Add("M","UpdatedMissionInfos");
			}
			return d;
		}

		/// <summary>
		/// Returns false with a fresh, unfilled Response when the JSON is not an object or is an
		/// empty object. For example, "{}" and "[1]" both give false, because a JSON array is not
		/// cast to IDictionary.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out GetWorldBossRankList.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new GetWorldBossRankList.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// The two branches read the same fields and differ only in key names. Any key changed here
		/// must also change in GetConvertDictionary and in EncodeJsonObject, or a round trip loses
		/// that field.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out GetWorldBossRankList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new GetWorldBossRankList.Response();
			if(isShorten)
			{
				// ErrorCode and RankDatas are read by their full names in both branches. The
				// nested array parser gets isShorten so each RankData element is read with the
				// matching key form.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetWorldBossRankList.ErrorCode>(d, "ErrorCode");
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.RankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_RankData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no short key and is read by its full name even in shortened
				// form.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<GetWorldBossRankList.ErrorCode>(d, "ErrorCode");
				deserializedObject.RankDatas = BaseJsonDeserializer.ParseArray<DataClass.RankData>(d, "RankDatas", isShorten, JsonDeserializer_Shared_DataClass_RankData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			// Returns true on every path that reaches here. It does not check which keys were
			// present; how missing keys turn out is left to BaseJsonDeserializer.
			return true;
		}

		public static string EncodeJsonString(GetWorldBossRankList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary. That serializes to "{}", which the string
		/// overload of ParseJsonObject would reject by returning false.
		/// </summary>
		public static Dictionary<string,object> EncodeJsonObject(GetWorldBossRankList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string,object> d = new Dictionary<string,object>();
			if(deserializedObject == null)
			{
				return d;
			}
			if(isShorten)
			{
				// Enums are written as their names via ToString. Numbers and bools become
				// invariant-culture strings rather than JSON numbers or booleans: RequestLatency
				// 1234 becomes "1234" and NeedUpdateAsset true becomes "True".
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("RankDatas", BaseJsonDeserializer.EncodeArray<DataClass.RankData>(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_RankData.EncodeJsonObject));
				// Null strings are left out entirely rather than written as null. Every non-string
				// field is written on each call.
				if(deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// The nested mission array is encoded with the same isShorten flag, so its element
				// keys match the outer form.
				d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch. It writes the same fields in the same order as the shortened
				// branch, with only the keys changed.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("RankDatas", BaseJsonDeserializer.EncodeArray<DataClass.RankData>(deserializedObject.RankDatas, isShorten, JsonDeserializer_Shared_DataClass_RankData.EncodeJsonObject));
				if(deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}

	}
}
