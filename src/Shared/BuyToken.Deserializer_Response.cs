/*
 * Converts a BuyToken.Response to and from MiniJSON dictionaries in a short key style and a full
 * one. The string ParseJsonObject deserializes text and, for a non-empty object, fills a new
 * Response through BaseJsonDeserializer; EncodeJsonObject builds the reverse dictionary, which
 * EncodeJsonString serializes. Nested TokenItemData, UserRewardInfo and UpdatedMissionInfos go
 * through their own DataClass converters with the same isShorten value, while SkinIndex is a plain
 * int array. Only the ten base fields listed in GetConvertDictionary switch to one-letter keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.BuyToken;

namespace Shared
{
	public static class JsonDeserializer_Shared_BuyToken_Response
	{
		/// <summary>
		/// Returns an empty string, so this response converter names no service.
		/// </summary>
		public static string GetServiceName()
		{
			string method = string.Empty;
			return method;
		}
		
		/// <summary>
		/// Returns a new map of the ten base fields on each call, long to short for true and short
		/// to long for false. Its pairs match the keys the short branches below read and write, so
		/// a changed key must be updated here in both directions and in both short branches.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten= true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
				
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

		/// <summary>
		/// A JSON array or scalar fails the IDictionary cast, and an empty object has Count 0. Both
		/// return false with a blank Response, which lets callers tell an unusable payload from a
		/// parsed one.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BuyToken.Response deserializedObject, bool isShorten= true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new BuyToken.Response();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Never returns false: absent keys are not detected, and each field takes whatever
		/// BaseJsonDeserializer returns for it.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BuyToken.Response deserializedObject, bool isShorten= true)
		{
            deserializedObject = new BuyToken.Response();

			if(isShorten)
            {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BuyToken.ErrorCode>(d, "ErrorCode");
				// TokenItemData and UserRewardInfo keep full key names in both modes, but the
				// nested DataClass parsers read their contents in the isShorten style.
				deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				// SkinIndex is parsed as a bare int array with no element converter and no
				// key-style flag, so it reads the same in both modes.
				deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				// Here "R" is ResponseTimeMs, but the BuyToken request uses the same letter for
				// RequestTimeMs, so a short key has meaning only together with its message type.
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each element under "M" is parsed by the UserMissionInfo converter in the same
				// key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
			else
			{
				// Full mode reads the same fields in the same order, with property names in place
				// of the one-letter keys.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BuyToken.ErrorCode>(d, "ErrorCode");
				deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.SkinIndex = BaseJsonDeserializer.ParseArray<int>(d, "SkinIndex");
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

			return true;
		}
		
		public static string EncodeJsonString(BuyToken.Response deserializedObject, bool isShorten= true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null response yields an empty dictionary. Scalars become invariant-culture strings and
		/// enums their ToString text; for example, ResponseTimeMs 35 and NeedUpdateAsset false give
		/// "R":"35" and "U":"False" in short mode.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(BuyToken.Response deserializedObject, bool isShorten= true)
		{
			Dictionary<string,object> d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Object and string fields are skipped when null, so their keys are absent rather
                // than set to a JSON null, and the parser then sees a missing key for them.
                if (deserializedObject.TokenItemData != null)
				{
				    d.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
				}
                if (deserializedObject.UserRewardInfo != null)
				{
				    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				// SkinIndex goes through the plain EncodeArray overload, matching the
				// converter-free ParseArray<int> on the read side.
				d.Add("SkinIndex", BaseJsonDeserializer.EncodeArray(deserializedObject.SkinIndex));
                if (deserializedObject.ServicePath != null)
				{
				    d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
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
				// Mission infos are encoded element by element by the UserMissionInfo encoder in
				// the current key style, mirroring the ParseArray call with the same converter.
				d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full mode writes the same fields in the same order under property names. A new
				// field must appear in both encode branches and both parse branches for a round
				// trip to carry it.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.TokenItemData != null)
				{
				    d.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
				}
                if (deserializedObject.UserRewardInfo != null)
				{
				    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
				d.Add("SkinIndex", BaseJsonDeserializer.EncodeArray(deserializedObject.SkinIndex));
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
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
	}
}
