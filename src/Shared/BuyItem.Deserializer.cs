/*
 * Converts a BuyItem.Response to and from MiniJSON dictionaries in two key styles. In the short
 * style the ten fields listed in GetConvertDictionary use one-letter keys; in the full style every
 * field uses its property name. The string ParseJsonObject deserializes text and passes the
 * resulting IDictionary to the dictionary overload, which fills a fresh Response field by field
 * through BaseJsonDeserializer. EncodeJsonString runs the reverse through EncodeJsonObject and
 * MiniJSON.Json.Serialize. The isShorten flag is forwarded to the nested UserRewardInfo and
 * UserMissionInfo converters, and encoding and parsing must use the same flag because each mode
 * reads only its own keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.BuyItem;

namespace Shared
{
	public static class JsonDeserializer_Shared_BuyItem_Response
	{
		/// <summary>
		/// Returns an empty string, so this response converter names no service;
		/// JsonDeserializer_Shared_BuyToken_Request instead returns its request type's ServiceName
		/// constant.
		/// </summary>
		public static string GetServiceName()
		{
			string method = string.Empty;
			return method;
		}
		
		/// <summary>
		/// Builds a new dictionary on every call. With true it maps property names to short keys
		/// (ServicePath to P); with false it holds the same ten pairs reversed (P to ServicePath).
		/// ErrorCode, Cash, FreeCash, Money, Fp, UserRewardInfo and IsUserRegistered are absent
		/// because the parse and encode branches keep their full names in both modes. A short key
		/// repeated in the reverse branch would make Add throw ArgumentException.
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
		/// An array or scalar fails the IDictionary cast and yields null, and an empty object such
		/// as "{}" has Count 0. Both cases return false with a blank Response; any other object is
		/// handed to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BuyItem.Response deserializedObject, bool isShorten= true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new BuyItem.Response();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true whenever it completes, because it never checks which keys are present; an
		/// absent key leaves that field with whatever BaseJsonDeserializer yields for it. The
		/// Response is created before branching so the out parameter is assigned on every path.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BuyItem.Response deserializedObject, bool isShorten= true)
		{
            deserializedObject = new BuyItem.Response();

			if(isShorten)
            {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BuyItem.ErrorCode>(d, "ErrorCode");
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
				deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
				// isShorten is forwarded so the nested UserRewardInfo is read in the same key
				// style as this object, although the "UserRewardInfo" key itself is never
				// shortened.
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// BaseErrorCode is a BaseSocketItem enum kept apart from the BuyItem.ErrorCode
				// read under "ErrorCode" above; the two travel under separate keys in both modes.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each element of the array under "M" is converted by the UserMissionInfo parser
				// with the same isShorten value.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BuyItem.ErrorCode>(d, "ErrorCode");
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<long>(d, "Cash");
				deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<long>(d, "FreeCash");
				deserializedObject.Money = BaseJsonDeserializer.ParseValue<long>(d, "Money");
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
				deserializedObject.UserRewardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserRewardInfo>(d, "UserRewardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject);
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
		
		/// <summary>
		/// A null response encodes to "{}", which the string ParseJsonObject then reports as false.
		/// </summary>
		public static string EncodeJsonString(BuyItem.Response deserializedObject, bool isShorten= true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Numbers and bools are stored as invariant-culture strings, so 1500 becomes "1500" and
		/// true becomes "True" on any device locale; enums are stored as their ToString text. A
		/// null response returns an empty dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(BuyItem.Response deserializedObject, bool isShorten= true)
		{
			Dictionary<string,object> d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}

			// Every key added in a branch must be distinct, short ones included, since
			// Dictionary.Add throws ArgumentException on a repeated key.
			if(isShorten)
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
				d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
				d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                // Reference-typed fields are written only when non-null, so a null UserRewardInfo,
                // ServicePath, MessageKey or MessageArg leaves its key out instead of emitting a
                // JSON null.
                if (deserializedObject.UserRewardInfo != null)
				{
				    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
                if (deserializedObject.ServicePath != null)
				{
				    d.Add("P", deserializedObject.ServicePath);
				}
				// For example, RequestLatency 120 yields "L":"120" here and "RequestLatency":"120"
				// in the full branch.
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
				// The mission list goes straight to EncodeArray, with each element written by the
				// UserMissionInfo encoder in the current key style.
				d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full mode writes the same fields in the same order under property names, with
				// the same null checks and formatting.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
				d.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
				d.Add("Money", deserializedObject.Money.ToString(CultureInfo.InvariantCulture));
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.UserRewardInfo != null)
				{
				    d.Add("UserRewardInfo", JsonDeserializer_Shared_DataClass_UserRewardInfo.EncodeJsonObject(deserializedObject.UserRewardInfo, isShorten));
				}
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
