//----------------------------------------------
// AUTO GENERATED FILE, DO NOT MODIFY
//----------------------------------------------

using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts ShopList.Response, including its nested shop, monthly, item and mission data, to
	/// and from MiniJSON dictionaries. Nested values are handled by handing isShorten and the
	/// matching JsonDeserializer_Shared_DataClass_* method to BaseJsonDeserializer, so one flag
	/// governs the key form of the whole tree. Short keys here reuse letters that the request
	/// converters give other meanings: "L" is RequestLatency, not LoginId, and "R" is
	/// ResponseTimeMs, not RequestTimeMs. A dictionary must therefore be read with the converter of
	/// its own type.
	/// </summary>
	public static class JsonDeserializer_Shared_ShopList_Response
	{
		/// <summary>
		/// Returns an empty string, unlike the request converters, which return their type's
		/// ServiceName constant.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Ten response properties are shortened to single letters; true maps full name to letter,
		/// and false maps letter to full name. The letters are unique within this map, which the
		/// false branch relies on, since Add throws on a duplicate key. ErrorCode, the shop lists,
		/// BubbleMessage, IsRefreshCash, RefreshCash and IsUserRegistered are never shortened.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
		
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
		
		public static bool ParseJsonObject(string jsonString, out ShopList.Response deserializedObject, bool isShorten = true)
		{
			// The as-cast returns null when the text decodes to an array or scalar instead of an
			// object.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Both a non-object and an empty object "{}" yield false with a new default response,
			// so callers always get a non-null out value.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new ShopList.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out ShopList.Response deserializedObject, bool isShorten = true)
		{
			// Allocated first so the out value is set. The method then returns true whatever keys
			// are found, leaving failure reporting to the string overload.
			deserializedObject = new ShopList.Response();
			if (isShorten)
			{
				// Enums are read with ParseEnum. EncodeJsonObject writes them with ToString, which
				// gives the member name for a defined value.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ShopList.ErrorCode>(d, "ErrorCode");
				// Lists and nested objects pass isShorten down together with the element type's
				// own ParseJsonObject, so nested keys follow the same shortened or full form as
				// this object.
				deserializedObject.ShopList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopCashData>(d, "ShopList", isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.ParseJsonObject);
				deserializedObject.MonthlyList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopMonthlyData>(d, "MonthlyList", isShorten, JsonDeserializer_Shared_DataClass_ShopMonthlyData.ParseJsonObject);
				deserializedObject.ShopItemInfoList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopItemInfo>(d, "ShopItemInfoList", isShorten, JsonDeserializer_Shared_DataClass_ShopItemInfo.ParseJsonObject);
				deserializedObject.EventShopData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopCashData>(d, "EventShopData", isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.ParseJsonObject);
				deserializedObject.BubbleMessage = BaseJsonDeserializer.ParseValue<string>(d, "BubbleMessage");
				deserializedObject.TokenItemInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemInfo", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
				deserializedObject.IsRefreshCash = BaseJsonDeserializer.ParseValue<bool>(d, "IsRefreshCash");
				deserializedObject.RefreshCash = BaseJsonDeserializer.ParseValue<long>(d, "RefreshCash");
				// From here the shortened branch reads the letter keys listed in
				// GetConvertDictionary, while every field above keeps its full name in both
				// branches.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// UpdatedMissionInfos is the only list stored under a short key, "M".
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Full-name branch: reads the same fields in the same order as the shortened one,
				// with every key spelled out.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<ShopList.ErrorCode>(d, "ErrorCode");
				deserializedObject.ShopList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopCashData>(d, "ShopList", isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.ParseJsonObject);
				deserializedObject.MonthlyList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopMonthlyData>(d, "MonthlyList", isShorten, JsonDeserializer_Shared_DataClass_ShopMonthlyData.ParseJsonObject);
				deserializedObject.ShopItemInfoList = BaseJsonDeserializer.ParseArray<Shared.DataClass.ShopItemInfo>(d, "ShopItemInfoList", isShorten, JsonDeserializer_Shared_DataClass_ShopItemInfo.ParseJsonObject);
				// EventShopData uses the same ShopCashData converter as the ShopList elements, so
				// a single cash entry and a list of them share one key layout.
				deserializedObject.EventShopData = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShopCashData>(d, "EventShopData", isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.ParseJsonObject);
				deserializedObject.BubbleMessage = BaseJsonDeserializer.ParseValue<string>(d, "BubbleMessage");
				deserializedObject.TokenItemInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemInfo", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UserMonthlyInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserMonthlyInfo>(d, "UserMonthlyInfo", isShorten, JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject);
				deserializedObject.IsRefreshCash = BaseJsonDeserializer.ParseValue<bool>(d, "IsRefreshCash");
				deserializedObject.RefreshCash = BaseJsonDeserializer.ParseValue<long>(d, "RefreshCash");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			
			return true;
		}

		public static string EncodeJsonString(ShopList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(ShopList.Response deserializedObject, bool isShorten = true)
		{
			// A null response returns an empty dictionary, so EncodeJsonString produces "{}".
			var d = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return d;
			}
		
			if (isShorten)
			{
				// ErrorCode is written with plain ToString, which gives the enum member name for a
				// defined value rather than its number.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The three lists are added without a null check, each element encoded by its own
				// converter with the same isShorten, so what a null list becomes is decided by
				// EncodeArray.
				d.Add("ShopList", BaseJsonDeserializer.EncodeArray(deserializedObject.ShopList, isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.EncodeJsonObject));
				d.Add("MonthlyList", BaseJsonDeserializer.EncodeArray(deserializedObject.MonthlyList, isShorten, JsonDeserializer_Shared_DataClass_ShopMonthlyData.EncodeJsonObject));
				d.Add("ShopItemInfoList", BaseJsonDeserializer.EncodeArray(deserializedObject.ShopItemInfoList, isShorten, JsonDeserializer_Shared_DataClass_ShopItemInfo.EncodeJsonObject));
				// Nested objects and strings that are null are omitted, so a reader sees a missing
				// key rather than JSON null.
				if (deserializedObject.EventShopData != null)
				{
					d.Add("EventShopData", JsonDeserializer_Shared_DataClass_ShopCashData.EncodeJsonObject(deserializedObject.EventShopData, isShorten));
				}
				if (deserializedObject.BubbleMessage != null)
				{
					d.Add("BubbleMessage", deserializedObject.BubbleMessage);
				}
				if (deserializedObject.TokenItemInfo != null)
				{
					d.Add("TokenItemInfo", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemInfo, isShorten));
				}
				if (deserializedObject.UserMonthlyInfo != null)
				{
					d.Add("UserMonthlyInfo", JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
				}
				// Value types are always present, as invariant-culture strings: RefreshCash 1200
				// becomes "1200", and IsRefreshCash true becomes "True".
				d.Add("IsRefreshCash", deserializedObject.IsRefreshCash.ToString(CultureInfo.InvariantCulture));
				d.Add("RefreshCash", deserializedObject.RefreshCash.ToString(CultureInfo.InvariantCulture));
				// ServicePath is written under "P" only when non-null, as are MessageKey and
				// MessageArg under "K" and "A".
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// The timing fields go under single letters. ProcessTimeMs is "T" here, although
				// the request converters write it in full as "ProcessTimeMs".
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// BaseErrorCode is written as its enum name under "B", mirroring the ParseEnum
				// call on the decoding side.
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// Mission infos are encoded under "M" with the same isShorten, so their inner keys
				// match the form ParseJsonObject expects when it reads "M".
				d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Long-name branch: same fields, order and null rules as above, and only the keys
				// are the full property names.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("ShopList", BaseJsonDeserializer.EncodeArray(deserializedObject.ShopList, isShorten, JsonDeserializer_Shared_DataClass_ShopCashData.EncodeJsonObject));
				d.Add("MonthlyList", BaseJsonDeserializer.EncodeArray(deserializedObject.MonthlyList, isShorten, JsonDeserializer_Shared_DataClass_ShopMonthlyData.EncodeJsonObject));
				d.Add("ShopItemInfoList", BaseJsonDeserializer.EncodeArray(deserializedObject.ShopItemInfoList, isShorten, JsonDeserializer_Shared_DataClass_ShopItemInfo.EncodeJsonObject));
				if (deserializedObject.EventShopData != null)
				{
					d.Add("EventShopData", JsonDeserializer_Shared_DataClass_ShopCashData.EncodeJsonObject(deserializedObject.EventShopData, isShorten));
				}
				if (deserializedObject.BubbleMessage != null)
				{
					d.Add("BubbleMessage", deserializedObject.BubbleMessage);
				}
				if (deserializedObject.TokenItemInfo != null)
				{
					d.Add("TokenItemInfo", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemInfo, isShorten));
				}
				if (deserializedObject.UserMonthlyInfo != null)
				{
					d.Add("UserMonthlyInfo", JsonDeserializer_Shared_DataClass_UserMonthlyInfo.EncodeJsonObject(deserializedObject.UserMonthlyInfo, isShorten));
				}
				d.Add("IsRefreshCash", deserializedObject.IsRefreshCash.ToString(CultureInfo.InvariantCulture));
				d.Add("RefreshCash", deserializedObject.RefreshCash.ToString(CultureInfo.InvariantCulture));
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
				// Under full names the mission list key is "UpdatedMissionInfos", the key the
				// false branch of ParseJsonObject reads back.
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			
			return d;
		}
	}
}
