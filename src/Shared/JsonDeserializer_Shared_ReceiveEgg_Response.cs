/*
 * Maps a ReceiveEgg.Response to and from MiniJSON dictionaries using one of two key schemes chosen
 * by a flag: shortened, where ten base fields use one-letter keys, or full property names. Parsing
 * turns the string into an IDictionary with MiniJSON, then reads it field by field through the
 * BaseJsonDeserializer helpers; the nested card and mission entries go to their own deserializer
 * classes. Encoding runs the other way, and MiniJSON turns the resulting dictionary into text.
 * GetConvertDictionary exposes the same one-letter mapping as a lookup table. A caller must pass
 * the same flag to encode and to parse for the keys to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_ReceiveEgg_Response
	{
		/// <summary>
		/// Always returns an empty string, whereas SupportEgg's request deserializer returns that
		/// request's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// With true, each full name maps to its one-letter key, e.g. "ResponseTimeMs" to "R"; with
		/// false, the mapping is inverted, so "R" maps to "ResponseTimeMs". Only the ten base
		/// fields appear. ErrorCode, RewardCard, EggType and IsUserRegistered have no entry,
		/// because the parse and encode methods below use their full names in both modes. Each call
		/// builds a new dictionary.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				// プロパティ名を短縮する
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
				// プロパティ名を元に戻す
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

		public static bool ParseJsonObject(string jsonString, out ReceiveEgg.Response deserializedObject, bool isShorten = true)
		{
			// The cast yields null when the text parses to something other than an object, such as
			// the array "[1]", so that case and an empty "{}" both fall into the false branch
			// below.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// Callers always get a non-null default Response, even when false is returned.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new ReceiveEgg.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Reads every field from d under the key scheme chosen by isShorten and returns true
		/// whichever keys are present. How a missing or mistyped key is handled is left to the
		/// BaseJsonDeserializer helpers, so only the string overload can report false.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out ReceiveEgg.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new ReceiveEgg.Response();
			if (isShorten == true)
			{
				// プロパティ名を短縮する
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ReceiveEgg.ErrorCode>(d, "ErrorCode");
				// isShorten is passed down so the nested card is read with the same key scheme as
				// the outer object.
				deserializedObject.RewardCard = BaseJsonDeserializer.ParseClass<DataClass.UserCardInfo>(d, "RewardCard", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.EggType = BaseJsonDeserializer.ParseEnum<DataClass.EggData.EggType>(d, "EggType");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered is read under its full name in both branches.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				// プロパティ名を元に戻す
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ReceiveEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.RewardCard = BaseJsonDeserializer.ParseClass<DataClass.UserCardInfo>(d, "RewardCard", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.EggType = BaseJsonDeserializer.ParseEnum<DataClass.EggData.EggType>(d, "EggType");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;
		}

		/// <summary>
		/// Pass the same isShorten to ParseJsonObject to read the text back. A short-key string
		/// read with false finds none of the ten base fields under their full names.
		/// </summary>
		public static string EncodeJsonString(ReceiveEgg.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(ReceiveEgg.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null response encodes as an empty dictionary, which serializes as "{}" and which
			// the string ParseJsonObject then rejects with false.
			if (deserializedObject == null)
			{
				return d;
			}

			if (isShorten == true)
			{
				// プロパティ名を短縮する
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null RewardCard, like a null ServicePath, MessageKey or MessageArg, is left
				// out rather than written as null, so its key is absent from the output.
				if (deserializedObject.RewardCard != null)
				{
					d.Add("RewardCard", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.RewardCard, isShorten));
				}
				d.Add("EggType", deserializedObject.EggType.ToString());
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// Unlike the nullable fields above, the mission list is always added; how a null
				// list is encoded is left to EncodeArray.
				d.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// プロパティ名を元に戻す
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.RewardCard != null)
				{
					d.Add("RewardCard", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.RewardCard, isShorten));
				}
				d.Add("EggType", deserializedObject.EggType.ToString());
				if (deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
